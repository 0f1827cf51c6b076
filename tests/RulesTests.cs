/*
 * Checks the voyage rules directly, without running frames. It covers the directions each obstacle
 * kind collides from, the prefab chosen for each direction, how a turn draws its options, the
 * hint's type text, and how the collection unlocks obstacles by turn. The obstacles come from
 * Scenes.BuildObstacles, so their titles, prefab names and unlock turns are the ones the game
 * scene uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.Host;
using Game.Voyage.Model;
using Game.Voyage.Scriptable;
using Game.Voyage.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a freshly built set of
        /// obstacles.
        /// </summary>
        private readonly ObstacleCollection _obstacles = Scenes.BuildObstacles(new GameObject("Prefabs"));

        [Fact]
        public void EachObstacleKindCollidesFromItsOwnDirections()
        {
            Assert.Equal(Navigation.AllDirections, Colliding(new StaticObstacle()));
            Assert.Equal(new[] { Direction.North, Direction.East, Direction.West }, Colliding(new SlowObstacle()));
            Assert.Equal(new[] { Direction.North }, Colliding(new FastObstacle()));
            Assert.Equal(new[] { Direction.North, Direction.West }, Colliding(new FishingObstacle()));
        }

        [Fact]
        public void ObscuredPrefabsGiveThePrefabSeenFromEachDirection()
        {
            ObscuredPrefabs prefabs = _obstacles.obstacles[0].prefabs;
            Assert.Equal(
                new[] { "Rock North", "Rock East", "Rock South", "Rock West" },
                Navigation.AllDirections.Select(direction => prefabs.GetPrefab(direction).name));
            // A value past the four directions throws instead of returning a prefab.
            Assert.Throws<Exception>(() => prefabs.GetPrefab((Direction)4));
        }

        [Fact]
        public void ATurnOffersOneSafeAndTwoCollidingOptionsOfObstaclesAlreadyMet()
        {
            List<Option> options = _obstacles.GenerateOptions().ToList();
            // The picks are random, so the rule is checked over 100 draws.
            for (int i = 0; i < 100; i++)
            {
                var turn = new Turn(1, 0);
                turn.PickRandomOptions(options);
                // Sorting puts false first, so this asserts exactly one safe option and two
                // colliding ones.
                Assert.Equal(new[] { false, true, true }, turn.Options.Select(option => option.WillCollide).OrderBy(c => c));
                // Only obstacles unlocked at turn 1 may appear, so Speedboat and Trawler never do.
                Assert.All(turn.Options, option => Assert.Equal(1, option.MinTurnNumber));
            }
        }

        [Fact]
        public void HintsNameTheKindOfEachObstacleButFishing()
        {
            ObstacleHint hint = new GameObject("Hint").AddComponent<ObstacleHint>();
            hint.titleLabel = hint.gameObject.AddComponent<TextMeshProUGUI>();
            hint.typeLabel = hint.gameObject.AddComponent<TextMeshProUGUI>();
            hint.image = hint.gameObject.AddComponent<Image>();
            Assert.Equal(
                new[] { "static", "slow", "fast", "" },
                _obstacles.obstacles.Select(obstacle =>
                {
                    hint.SetObstacle(obstacle);
                    return hint.typeLabel.text;
                }));
        }

        [Fact]
        public void TheCollectionOffersEachObstacleFromEachDirectionAndUnlocksThemByTurn()
        {
            // Four obstacles seen from four directions give 16 distinct prefabs, so every
            // direction of every obstacle is offered somewhere.
            Assert.Equal(16, _obstacles.GenerateOptions().Select(option => option.Prefab).Distinct().Count());
            // ForTurn(2) keeps the obstacles unlocked by turn 2 (Rock at 1, Barge at 1, Speedboat
            // at 2) and leaves out Trawler at 3, in collection order.
            Assert.Equal(new[] { "Rock", "Barge", "Speedboat" }, _obstacles.ForTurn(2).Select(obstacle => obstacle.title));
        }

        private static IEnumerable<Direction> Colliding(Obstacle obstacle)
        {
            // Colliding keeps the directions, in AllDirections order, for which the obstacle
            // reports a collision.
            return Navigation.AllDirections.Where(obstacle.WillCollide);
        }
    }
}

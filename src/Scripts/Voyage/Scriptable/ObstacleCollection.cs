/*
 * Lists the obstacles in play, expands them into every obstacle and direction option, and filters
 * them by the turn from which they may appear.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Voyage.Model;
using UnityEngine;

namespace Game.Voyage.Scriptable
{
    [CreateAssetMenu(
        fileName = "Obstacles",
        menuName = "Voyage/Obstacle Collection"
    )]
    public class ObstacleCollection : ScriptableObject
    {
        public List<Obstacle> obstacles;

        public IEnumerable<Option> GenerateOptions()
        {
            // Options come in obstacle order: 3 obstacles give 12 options, with the first
            // obstacle's four directions first.
            return obstacles.SelectMany(
                obstacle => Navigation.AllDirections,
                (obstacle, direction) => new Option(obstacle, direction)
            );
        }

        public IEnumerable<Obstacle> ForTurn(int turn)
        {
            return obstacles.Where(obstacle => obstacle.minTurnNumber <= turn);
        }
    }
}

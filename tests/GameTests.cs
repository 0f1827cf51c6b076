using System;
using System.IO;
using System.Linq;
using Game.Host;
using Game.Menu.Components;
using Game.Voyage.Components;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class GameTests
    {
        /// <summary>
        /// The order matches the slot numbers 0, 1 and 2 and the slot names in Scenes. Pick sends a
        /// slot name as the input line.
        /// </summary>
        private static readonly string[] Slots = { "Left", "Ahead", "Right" };
        private readonly StringWriter _screen = new();
        /// <summary>
        /// The clock only grows: each Play adds its seconds, 0.1 by default, so two default calls
        /// reach 0.2.
        /// </summary>
        private float _time;

        public GameTests()
        {
            // A fresh file per test keeps top scores from leaking between tests, which is why the
            // first crash expects "Top: 0".
            PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            Console.SetOut(_screen);
            Scenes.Register();
            SceneManager.LoadScene("StartMenu");
            Play("");
        }

        [Fact]
        public void TheMenuStartsTheVoyageAndQuits()
        {
            Play("quit");
            Assert.True(Engine.quitting);
            Play("start");
            // A single GameManager shows that "start" built the voyage scene in place of the menu.
            Assert.Single(Object.FindObjectsOfType<GameManager>());
        }

        [Fact]
        public void XClosesTheTutorialAndTurnOneShowsAChoiceInEachSlot()
        {
            // The path shows the tutorial copy was instantiated under the canvas; root objects
            // print without a prefix.
            Assert.Contains("Canvas/Tutorial(Clone)/Text: \"Press X to set sail, M to open the manual\"\n", Play("start"));
            Assert.Contains("- Canvas/Tutorial(Clone)\n", Play("x"));
            string turn = Play("");
            // A choice exists for each of the three slots, with no slot repeated.
            Assert.Equal(new[] { 0, 1, 2 }, Choices().Select(c => c.slot).OrderBy(slot => slot));
            foreach (ChoiceButton choice in Choices())
            {
                // Each choice shows a clone of its option's prefab inside its Lights child.
                Assert.Contains($"+ Turn Buttons/{Slots[choice.slot]}/Choice(Clone)/Lights/{choice.option.Prefab.name}(Clone)\n", turn);
            }

            Assert.Contains("Left/Choice(Clone)/Arrow: sprite turn arrow, flipped\n", turn);
            Assert.Contains("Ahead/Choice(Clone)/Arrow: sprite straight arrow\n", turn);
            Assert.Contains("Right/Choice(Clone)/Arrow: sprite turn arrow\n", turn);
        }

        [Fact]
        public void ASafePickTurnsTheShipAndHalfASecondLaterStartsTheNextTurn()
        {
            SetSail();
            ChoiceButton safe = Choices().Single(c => !c.option.WillCollide);
            string turned = Play(Slots[safe.slot]);
            Assert.Contains($"Ship: trigger {new[] { "Left", "Straight", "Right" }[safe.slot]}\n", turned);
            Assert.Contains("Ship: play once turn\n", turned);
            Assert.DoesNotContain("Turn: ", turned);
            // A second press of the same slot while turning triggers nothing more.
            Assert.DoesNotContain("Ship: trigger", Play(Slots[safe.slot]));
            // Half a second after the pick, the old choices go, turn 2 is shown and three new
            // choices exist. The idle sound follows only on the call after that.
            string next = Play("", 0.5f);
            Assert.Contains("- Turn Buttons/Left/Choice(Clone)\n", next);
            Assert.Contains("Canvas/Voyage State/Turn: \"2\"\n", next);
            Assert.Equal(3, Choices().Length);
            Assert.DoesNotContain("play idle", next);
            Assert.Contains("Ship: play idle\n", Play("", 0.5f));
        }

        [Fact]
        public void ACollidingPickCrashesAndShowsTheScoreAndTheTopScore()
        {
            SetSail();
            string crash = Pick(false);
            // The exact line order is checked: crash trigger, Crashed flag, idle stopped, then the
            // crash and horn sounds.
            Assert.Contains("Ship: trigger Crash\nShip: Crashed = True\nShip: stop idle\nShip: play once crash\nShip: play once horn\n", crash);
            Assert.Empty(Choices());
            // The first crash on turn 1 scores 1 against a stored top of 0. After escape and a new
            // voyage, the next crash sees "Top: 1", read back from the preferences file.
            Assert.Contains("Canvas/Score(Clone)/Score: \"Score: 1\"\nCanvas/Score(Clone)/Top: \"Top: 0\"\n", crash);
            Play("escape");
            SetSail();
            Assert.Contains("Canvas/Score(Clone)/Top: \"Top: 1\"\n", Pick(false));
        }

        [Fact]
        public void WhenTheTimeRunsOutAnOptionIsPicked()
        {
            SetSail();
            // After 4 seconds of the 10-second turnTime the clock label shows 6, and nothing has
            // been picked yet.
            string waiting = Play("", 4);
            Assert.Contains("Canvas/Voyage State/Time: \"6\"\n", waiting);
            Assert.DoesNotContain("Ship: trigger", waiting);
            Play("", 5.5f);
            Pick(true);
            Assert.DoesNotContain("Ship: trigger", Play("", 0.35f));
            Assert.Contains("Turn: \"2\"\n", Play("", 0.5f));
            // 10.1 seconds without input passes the 10-second turn, so an option is picked without
            // a key, and it may be a crash.
            Assert.Matches("Ship: trigger (Left|Straight|Right|Crash)\n", Play("", 10.1f));
        }

        [Fact]
        public void ReplayClosesTheScoreAndStartsAgainAtTurnOne()
        {
            SetSail();
            Pick(true);
            Play("", 0.5f);
            Pick(false);
            string replay = Play("replay");
            Assert.Contains("- Canvas/Score(Clone)\n", replay);
            // Replay hides the score and goes back to turn 1 with three fresh choices, without
            // going through the menu.
            Assert.Contains("Canvas/Voyage State/Turn: \"1\"\n", replay);
            Assert.Equal(3, Choices().Length);
        }

        [Fact]
        public void MOpensTheManualOfTheObstaclesMetSoFarAndMClosesIt()
        {
            SetSail();
            string manual = Play("m");
            // On turn 1 only Rock and Barge, unlocked at turn 1, are met; Speedboat waits for turn
            // 2.
            Assert.Contains("Hint(Clone)/Title: \"Rock\"\nCanvas/Manual(Clone)/Hints/Hint(Clone)/Type: \"static\"\n", manual);
            Assert.Contains("Hint(Clone)/Title: \"Barge\"\nCanvas/Manual(Clone)/Hints/Hint(Clone)/Type: \"slow\"\n", manual);
            Assert.DoesNotContain("Speedboat", manual);
            Assert.Contains("- Canvas/Manual(Clone)\n", Play("m"));
        }

        [Fact]
        public void EscapeGoesBackToTheMenu()
        {
            SetSail();
            Play("escape");
            Assert.Single(Object.FindObjectsOfType<MenuManager>());
            // After escape the menu is back and no voyage object remains live.
            Assert.Empty(Object.FindObjectsOfType<GameManager>());
        }

        private static ChoiceButton[] Choices()
        {
            return Object.FindObjectsOfType<ChoiceButton>();
        }

        private void SetSail()
        {
            Play("start");
            Play("x");
            Play("");
        }

        private string Pick(bool safe)
        {
            // Pick(true) presses the slot of the first choice that will not collide, and
            // Pick(false) the first that will.
            return Play(Slots[Choices().First(c => c.option.WillCollide != safe).slot]);
        }

        private string Play(string line, float seconds = 0.1f)
        {
            // Clearing first makes the returned text hold only this call's output.
            _screen.GetStringBuilder().Clear();
            Program.Play(line, _time += seconds);
            return _screen.ToString();
        }
    }
}

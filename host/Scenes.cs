// Plays Unity's part for Voyage's two scenes, which are not written as .unity files:
// builds their objects in code, wired as the editor would, with blank placeholder art.
using System.Collections.Generic;
using Game.Menu.Components;
using Game.Voyage.Components;
using Game.Voyage.Scriptable;
using Game.Voyage.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Host
{
    /// <summary>
    /// Register has to run before SceneManager.LoadScene names either scene, because LoadScene
    /// looks its builder up in Engine.scenes by that name.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            // The indexer assigns rather than adds, so calling Register again, as each GameTests
            // instance does, replaces the same two builders instead of throwing.
            Engine.scenes["StartMenu"] = BuildStartMenu;
            Engine.scenes["Voyage"] = BuildVoyage;
        }

        private static void BuildStartMenu()
        {
            // gameScene is set to the same key that Register gives BuildVoyage.
            new GameObject("Menu").AddComponent<MenuManager>().gameScene = "Voyage";
        }

        private static void BuildVoyage()
        {
            // Prefabs is deactivated before anything is put under it, so every template built
            // beneath it is inactive in the hierarchy. Engine walks only live objects, so these
            // templates get no Awake, Start or Update and print nothing until a copy is
            // instantiated under an active parent.
            var prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            var game = new GameObject("Game");
            var canvas = new GameObject("Canvas").AddComponent<Canvas>();
            // The collection is built once and handed to both VoyageManager and the manual, so
            // both work on the same four obstacles.
            ObstacleCollection obstacles = BuildObstacles(prefabs);

            // The five managers share the Game object, so Engine awakens, starts and updates them
            // in the order they are added here, with GameManager last.
            TutorialManager tutorial = game.AddComponent<TutorialManager>();
            tutorial.canvas = canvas;
            tutorial.tutorialPrefab = Child(prefabs, "Tutorial");
            Label(tutorial.tutorialPrefab, "Text", "Press X to set sail, M to open the manual");

            VoyageManager voyage = game.AddComponent<VoyageManager>();
            voyage.turnTime = 10;
            voyage.obstacles = obstacles;
            voyage.turnButtons = BuildTurnButtons(prefabs);
            voyage.transition = new GameObject("Transition").AddComponent<Animator>();
            // The view is created under the canvas but left inactive by BuildVoyageState.
            voyage.view = BuildVoyageState(canvas);
            voyage.ship = BuildShip();

            ScoreManager score = game.AddComponent<ScoreManager>();
            score.canvas = canvas;
            score.scorePrefab = Child(prefabs, "Score").AddComponent<Score>();
            score.scorePrefab.scoreLabel = Label(score.scorePrefab.gameObject, "Score", "Score: {}");
            score.scorePrefab.topLabel = Label(score.scorePrefab.gameObject, "Top", "Top: {}");

            ManualManager manual = game.AddComponent<ManualManager>();
            manual.canvas = canvas;
            manual.voyage = voyage;
            manual.manualPrefab = BuildManual(prefabs, obstacles);

            GameManager gameManager = game.AddComponent<GameManager>();
            gameManager.tutorial = tutorial;
            gameManager.voyage = voyage;
            gameManager.score = score;
        }

        /// <summary>
        /// The Choice template lives under Prefabs with Lights and Arrow children. The three slots
        /// are created in the order Left, Ahead, Right, which is the order of slot numbers 0, 1 and
        /// 2 that GameTests relies on.
        /// </summary>
        private static TurnButtons BuildTurnButtons(GameObject prefabs)
        {
            ChoiceButton choice = Child(prefabs, "Choice").AddComponent<ChoiceButton>();
            choice.lightsContainer = Child(choice.gameObject, "Lights");
            choice.arrowSpriteRenderer = Child(choice.gameObject, "Arrow").AddComponent<SpriteRenderer>();
            // These sprites carry only a name, which is what SpriteRenderer prints when one is
            // assigned.
            choice.straightArrowSprite = new Sprite { name = "straight arrow" };
            choice.turnArrowSprite = new Sprite { name = "turn arrow" };

            TurnButtons turnButtons = new GameObject("Turn Buttons").AddComponent<TurnButtons>();
            turnButtons.choiceButtonPrefab = choice.gameObject;
            turnButtons.slots = new List<GameObject>
            {
                Child(turnButtons.gameObject, "Left"),
                Child(turnButtons.gameObject, "Ahead"),
                Child(turnButtons.gameObject, "Right"),
            };
            return turnButtons;
        }

        private static VoyageState BuildVoyageState(Canvas canvas)
        {
            VoyageState state = Child(canvas.gameObject, "Voyage State").AddComponent<VoyageState>();
            // Labels start with empty text, which prints nothing.
            state.turnCountLabel = Label(state.gameObject, "Turn", "");
            state.timeLabel = Label(state.gameObject, "Time", "");
            // The state is deactivated only after its labels exist, so their queued changes print
            // nothing while it is hidden.
            state.gameObject.SetActive(false);
            return state;
        }

        private static Ship BuildShip()
        {
            Ship ship = new GameObject("Ship").AddComponent<Ship>();
            // ShipSounds is not added here. It is found only if AddComponent<Ship> added it
            // through a RequireComponent on Ship; otherwise sounds is null.
            ShipSounds sounds = ship.GetComponent<ShipSounds>();
            sounds.idleAudioClip = new AudioClip { name = "idle", length = 4 };
            sounds.turnAudioClip = new AudioClip { name = "turn", length = 1 };
            sounds.crashAudioClip = new AudioClip { name = "crash", length = 2 };
            sounds.hornAudioClip = new AudioClip { name = "horn", length = 2 };
            return ship;
        }

        private static Manual BuildManual(GameObject prefabs, ObstacleCollection obstacles)
        {
            // The hint template sits under Prefabs like the manual itself, while hintContainer is
            // a child of the manual, so copies of the manual carry their own container.
            ObstacleHint hint = Child(prefabs, "Hint").AddComponent<ObstacleHint>();
            hint.titleLabel = Label(hint.gameObject, "Title", "");
            hint.typeLabel = Label(hint.gameObject, "Type", "");
            hint.image = Child(hint.gameObject, "Image").AddComponent<Image>();

            Manual manual = Child(prefabs, "Manual").AddComponent<Manual>();
            manual.obstacles = obstacles;
            manual.hintContainer = Child(manual.gameObject, "Hints");
            manual.hintPrefab = hint;
            return manual;
        }

        /// <summary>
        /// This is public so RulesTests can build the same obstacles. The unlock turns 1, 1, 2 and
        /// 3 mean that turn 2 offers Rock, Barge and Speedboat but not Trawler.
        /// </summary>
        public static ObstacleCollection BuildObstacles(GameObject prefabs)
        {
            var collection = new ObstacleCollection();
            collection.obstacles = new List<Obstacle>
            {
                BuildObstacle(new StaticObstacle(), "Rock", 1, prefabs),
                BuildObstacle(new SlowObstacle(), "Barge", 1, prefabs),
                BuildObstacle(new FastObstacle(), "Speedboat", 2, prefabs),
                BuildObstacle(new FishingObstacle(), "Trawler", 3, prefabs),
            };
            return collection;
        }

        private static Obstacle BuildObstacle(Obstacle obstacle, string title, int minTurnNumber, GameObject prefabs)
        {
            // Both the object name and the displayed title get the same string.
            obstacle.name = obstacle.title = title;
            obstacle.minTurnNumber = minTurnNumber;
            obstacle.manualSprite = new Sprite { name = title + " manual" };
            // Each obstacle gets four inactive children named after it and a direction, such as
            // "Rock East", so the four obstacles give 16 distinct prefab objects.
            obstacle.prefabs = new ObscuredPrefabs
            {
                north = Child(prefabs, title + " North"),
                east = Child(prefabs, title + " East"),
                south = Child(prefabs, title + " South"),
                west = Child(prefabs, title + " West"),
            };
            return obstacle;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            // The new object is first parented to the scene root and then moved, and SetParent
            // removes it from the root's children.
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        private static TextMeshProUGUI Label(GameObject parent, string name, string text)
        {
            TextMeshProUGUI label = Child(parent, name).AddComponent<TextMeshProUGUI>();
            // Assigning text marks the label as changed, so it prints on the next frame if its
            // object is active.
            label.text = text;
            return label;
        }
    }
}

/*
 * Runs the game flow by wiring the tutorial, voyage and score components together. The tutorial
 * shows at start, and closing it starts a voyage. A finished voyage shows the score for the turn
 * number reached, and replay hides the score and starts again. Escape returns to the StartMenu
 * scene at any point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Voyage.Components
{
    public class GameManager : MonoBehaviour
    {
        public TutorialManager tutorial;
        public VoyageManager voyage;
        public ScoreManager score;

        private void Awake()
        {
            tutorial.onClose.AddListener(HandleCloseTutorial);
            voyage.onFinish.AddListener(HandleFinish);
            score.onReplay.AddListener(HandleReplay);
        }

        private void Start()
        {
            tutorial.ShowTutorial();
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SceneManager.LoadScene("StartMenu");
            }
        }

        private void HandleCloseTutorial()
        {
            tutorial.HideTutorial();
            voyage.StartGame();
        }

        private void HandleFinish()
        {
            score.ShowScore(voyage.TurnNumber);
        }

        private void HandleReplay()
        {
            score.HideScore();
            voyage.StartGame();
        }
    }
}

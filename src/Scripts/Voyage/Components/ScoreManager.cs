/*
 * Shows the score screen under the canvas and keeps the best score in PlayerPrefs under the key
 * "score".
 */
using Game.Voyage.UI;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Voyage.Components
{
    public class ScoreManager : MonoBehaviour {
        public Canvas canvas;
        public Score scorePrefab;
        public UnityEvent onReplay;

        private Score _view;

        public void ShowScore(int score) {
            int top = PlayerPrefs.GetInt("score", 0);
            _view = Instantiate(scorePrefab, canvas.transform);
            _view.SetScore(score, top);
            // Swaps in this manager's event, so the view's replay click reaches the listeners
            // registered here.
            _view.onReplay = onReplay;

            // The view already shows the old best. For example, with a best of 5 and a score of 8
            // it shows 8 and 5, then stores 8. A tie writes nothing.
            if (score > top) {
                PlayerPrefs.SetInt("score", score);
            }
        }

        public void HideScore() {
            Destroy(_view.gameObject);
        }
    }
}

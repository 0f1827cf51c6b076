/*
 * Shows the end-of-game score and best score, and passes a replay button click on through the
 * onReplay event.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Voyage.UI
{
    public class Score : MonoBehaviour {
        public TextMeshProUGUI scoreLabel;
        public TextMeshProUGUI topLabel;
        public UnityEvent onReplay;

        private string _scoreTemplate;
        private string _topTemplate;

        /// <summary>
        /// Keeps each label's authored text as a template whose "{}" is filled in later. For
        /// example, "Best: {}" with 12 becomes "Best: 12", and a template without "{}" stays
        /// unchanged.
        /// </summary>
        public void Awake() {
            _scoreTemplate = scoreLabel.text;
            _topTemplate = topLabel.text;
        }

        public void SetScore(int current, int top) {
            scoreLabel.text = _scoreTemplate.Replace("{}", current.ToString());
            topLabel.text = _topTemplate.Replace("{}", top.ToString());
        }

        public void HandleReplayClick() {
            onReplay.Invoke();
        }
    }
}

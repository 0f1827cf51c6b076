/*
 * Updates the HUD labels for the current turn number and the seconds left in the turn.
 */
using System;
using TMPro;
using UnityEngine;

namespace Game.Voyage.UI
{
    public class VoyageState : MonoBehaviour {
        public TextMeshProUGUI turnCountLabel;
        public TextMeshProUGUI timeLabel;

        public void SetTurnNumber(int number) {
            turnCountLabel.text = $"{number}";
        }

        /// <summary>
        /// Rounds up, so 2.1 seconds left shows as 3.
        /// </summary>
        public void SetRemainingTime(float time) {
            timeLabel.text = $"{Math.Ceiling(time)}";
        }
    }
}

/*
 * Shows one obstacle in the manual by copying its title, a type word and its manual sprite onto
 * the labels and image wired in the inspector.
 */
using Game.Voyage.Scriptable;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Voyage.UI
{
    public class ObstacleHint : MonoBehaviour
    {
        public TextMeshProUGUI titleLabel;
        public TextMeshProUGUI typeLabel;
        public Image image;

        public void SetObstacle(Obstacle obstacle)
        {
            titleLabel.text = obstacle.title;
            typeLabel.text = GetTypeName(obstacle);
            image.sprite = obstacle.manualSprite;
        }

        /// <summary>
        /// Maps the obstacle's class to a word. A FishingObstacle, or any other class not tested
        /// here, gets an empty string.
        /// </summary>
        private static string GetTypeName(Obstacle obstacle)
        {
            if (obstacle is SlowObstacle)
            {
                return "slow";
            }
            
            if (obstacle is FastObstacle)
            {
                return "fast";
            }
            
            if (obstacle is StaticObstacle)
            {
                return "static";
            }
            
            return "";
        }
    }
}

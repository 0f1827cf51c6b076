/*
 * Fills the manual page with one hint entry for each obstacle allowed on the given turn, placing
 * each new entry under the hint container and handing it its obstacle.
 */
using Game.Voyage.Scriptable;
using UnityEngine;

namespace Game.Voyage.UI
{
    public class Manual : MonoBehaviour
    {
        public ObstacleCollection obstacles;
        public GameObject hintContainer;
        public ObstacleHint hintPrefab;
        
        public void ShowHints(int turn)
        {
            foreach (Obstacle obstacle in obstacles.ForTurn(turn))
            {
                ObstacleHint hint = Instantiate(hintPrefab, hintContainer.transform);
                hint.SetObstacle(obstacle);
            }
        }
    }
}

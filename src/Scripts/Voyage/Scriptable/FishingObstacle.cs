/*
 * An obstacle that collides toward North or West, which leaves East and South safe.
 */
using Game.Voyage.Model;
using UnityEngine;

namespace Game.Voyage.Scriptable
{
    [CreateAssetMenu(
        fileName = "Fishing Obstacle",
        menuName = "Voyage/Fishing Obstacle",
        order = 0
    )]
    public class FishingObstacle : Obstacle
    {
        public override bool WillCollide(Direction direction)
        {
            return direction == Direction.North || direction == Direction.West;
        }
    }
}

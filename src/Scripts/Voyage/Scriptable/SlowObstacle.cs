/*
 * An obstacle that collides in every direction except South, which is its only safe option.
 */
using Game.Voyage.Model;
using UnityEngine;

namespace Game.Voyage.Scriptable
{
    [CreateAssetMenu(
        fileName = "Slow Obstacle",
        menuName = "Voyage/Slow Obstacle",
        order = 0
    )]
    public class SlowObstacle : Obstacle
    {
        public override bool WillCollide(Direction direction)
        {
            return direction != Direction.South;
        }
    }
}

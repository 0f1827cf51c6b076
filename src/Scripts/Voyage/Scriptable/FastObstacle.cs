/*
 * An obstacle that collides only when the ship heads North, so the other three directions are
 * safe.
 */
using Game.Voyage.Model;
using UnityEngine;

namespace Game.Voyage.Scriptable
{
    [CreateAssetMenu(
        fileName = "Fast Obstacle",
        menuName = "Voyage/Fast Obstacle",
        order = 0
    )]
    public class FastObstacle : Obstacle
    {
        public override bool WillCollide(Direction direction)
        {
            return direction == Direction.North;
        }
    }
}

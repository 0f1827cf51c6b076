/*
 * An obstacle that collides in every direction, so none of its options is ever safe.
 */
using Game.Voyage.Model;
using UnityEngine;

namespace Game.Voyage.Scriptable
{
    [CreateAssetMenu(
        fileName = "Static Obstacle",
        menuName = "Voyage/Static Obstacle",
        order = 0
    )]
    public class StaticObstacle : Obstacle
    {
        public override bool WillCollide(Direction direction)
        {
            return true;
        }
    }
}

/*
 * Pairs an obstacle with a direction and asks the obstacle which prefab shows it, whether picking
 * it collides, and from which turn it can appear.
 */
using System;
using Game.Voyage.Scriptable;
using UnityEngine;

namespace Game.Voyage.Model
{
    [Serializable]
    public class Option
    {
        [SerializeField] private Obstacle _obstacle;
        [SerializeField] private Direction _direction;
        public GameObject Prefab => _obstacle.prefabs.GetPrefab(_direction);
        public bool WillCollide => _obstacle.WillCollide(_direction);
        public int MinTurnNumber => _obstacle.minTurnNumber;

        public Option(Obstacle obstacle, Direction direction)
        {
            _obstacle = obstacle;
            _direction = direction;
        }
    }
}

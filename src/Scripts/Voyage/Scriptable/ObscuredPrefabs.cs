/*
 * Holds one prefab for each direction of an obstacle and returns the one for a given direction. A
 * value outside the four named directions, such as a cast integer, throws.
 */
using System;
using Game.Voyage.Model;
using UnityEngine;

namespace Game.Voyage.Scriptable
{
    [CreateAssetMenu(
        fileName = "Prefabs",
        menuName = "Voyage/Obscured Prefabs",
        order = 0
    )]
    public class ObscuredPrefabs : ScriptableObject
    {
        public GameObject north;
        public GameObject east;
        public GameObject south;
        public GameObject west;

        public GameObject GetPrefab(Direction direction)
        {
            return direction switch
            {
                Direction.North => north,
                Direction.East => east,
                Direction.South => south,
                Direction.West => west,
                _ => throw new Exception("Unexpected direction"),
            };
        }
    }
}

/*
 * Base asset for obstacles, holding the manual title and sprite, the earliest turn, the prefabs
 * for each direction and a collision rule set by each subclass.
 */
using Game.Voyage.Model;
using UnityEngine;

namespace Game.Voyage.Scriptable
{
    public abstract class Obstacle : ScriptableObject
    {
        public string title;
        public int minTurnNumber;
        public Sprite manualSprite;
        public ObscuredPrefabs prefabs;

        public abstract bool WillCollide(Direction direction);
    }
}

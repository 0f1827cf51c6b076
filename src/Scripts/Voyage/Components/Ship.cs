/*
 * Plays the ship's animations and sounds for each move and for a crash, through Animator
 * parameters and the sibling ShipSounds component. Each move trigger and the Crash trigger fire
 * once per call. The Crashed flag stays set after a crash until Restart clears it.
 */
using UnityEngine;

namespace Game.Voyage.Components
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(ShipSounds))]
    public class Ship : MonoBehaviour
    {
        private Animator _animator;
        private ShipSounds _sounds;

        private void Awake()
        {
            _animator = GetComponent<Animator>();
            _sounds = GetComponent<ShipSounds>();
        }

        public void Restart()
        {
            _animator.SetBool("Crashed", false);
        }

        public void TurnLeft()
        {
            _animator.SetTrigger("Left");
            _sounds.Turn();
        }

        public void TurnRight()
        {
            _animator.SetTrigger("Right");
            _sounds.Turn();
        }
        
        public void GoStraight()
        {
            _animator.SetTrigger("Straight");
            _sounds.Turn();
        }
        
        public void Crash()
        {
            _animator.SetTrigger("Crash");
            _animator.SetBool("Crashed", true);
            _sounds.Crash();
        }
    }
}

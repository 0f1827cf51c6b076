/*
 * Plays the idle engine loop from the start and interrupts it for turn and crash effects.
 */
using System.Collections;
using UnityEngine;

namespace Game.Voyage.Components
{
    [RequireComponent(typeof(AudioSource))]
    public class ShipSounds : MonoBehaviour
    {
        public AudioClip idleAudioClip;
        public AudioClip turnAudioClip;
        public AudioClip crashAudioClip;
        public AudioClip hornAudioClip;

        private AudioSource _audio;

        public void Awake()
        {
            _audio = GetComponent<AudioSource>();
            _audio.clip = idleAudioClip;
        }

        public void Start()
        {
            _audio.Play();
        }

        public void Turn()
        {
            _audio.Stop();
            _audio.PlayOneShot(turnAudioClip);
            // Restarts the idle clip once the turn clip's length has passed. For example, a 1.2
            // second turn clip brings idle back 1.2 seconds later.
            StartCoroutine(ResumeIdle(turnAudioClip.length));
        }

        public void Crash()
        {
            // The crash and horn clips play together, and idle is not resumed afterwards.
            _audio.Stop();
            _audio.PlayOneShot(crashAudioClip);
            _audio.PlayOneShot(hornAudioClip);
        }

        private IEnumerator ResumeIdle(float delay)
        {
            yield return new WaitForSeconds(delay);
            _audio.Play();
        }
    }
}

// Stand-in for Unity's built-in components, UI image and events, not Unity itself: what is shown
// or played prints one line, through Engine, for objects active in the scene.
using System;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Canvas : Component
    {
    }

    public class Animator : Component
    {
        public void SetBool(string name, bool value)
        {
            Engine.Show(this, $"{name} = {value}");
        }

        public void SetTrigger(string name)
        {
            Engine.Show(this, "trigger " + name);
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Here length is a public field that can be assigned, whereas Unity's AudioClip.length is
        /// a read-only property.
        /// </summary>
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Engine.Show(this, "play " + clip.name);
        }

        public void Stop()
        {
            Engine.Show(this, "stop " + clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Show(this, "play once " + clip.name);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        private Sprite _sprite;
        private bool _flipX;

        public Sprite sprite
        {
            get => _sprite;
            set
            {
                _sprite = value;
                Engine.Changed(this);
            }
        }

        public bool flipX
        {
            get => _flipX;
            set
            {
                _flipX = value;
                Engine.Changed(this);
            }
        }

        internal override string Looks => _sprite == null ? null : "sprite " + _sprite.name + (_flipX ? ", flipped" : "");
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        private Sprite _sprite;

        public Sprite sprite
        {
            get => _sprite;
            set
            {
                _sprite = value;
                Engine.Changed(this);
            }
        }

        internal override string Looks => _sprite == null ? null : "sprite " + _sprite.name;
    }
}

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        private Action _calls;

        /// <summary>
        /// Listeners here are plain Action delegates; Unity's AddListener takes UnityAction, and
        /// this stub has no RemoveListener.
        /// </summary>
        public void AddListener(Action call)
        {
            _calls += call;
        }

        public void Invoke()
        {
            _calls?.Invoke();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private Action<T0> _calls;

        public void AddListener(Action<T0> call)
        {
            _calls += call;
        }

        public void Invoke(T0 arg0)
        {
            _calls?.Invoke(arg0);
        }
    }
}

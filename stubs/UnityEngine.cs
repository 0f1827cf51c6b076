// Stand-in for Unity's engine (UnityEngine), not Unity itself: the objects, components,
// prefabs and coroutines that src/ calls, run by Engine for the console host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var clones = new Dictionary<Object, Object>();
            GameObject clone = source.Clone(parent, clones);
            clone.name += "(Clone)";
            foreach (Component component in clones.Values.OfType<Component>())
            {
                component.Relink(clones);
            }

            Engine.Show(clone, "+ " + Engine.Path(clone));
            Engine.Reveal(clone);
            Engine.Awaken(clone);
            return (T)clones[original];
        }

        public static void Destroy(GameObject gameObject)
        {
            Engine.Show(gameObject, "- " + Engine.Path(gameObject));
            // Destroy accepts only GameObjects and simply detaches them at once, calling no
            // OnDestroy. Unity takes any Object, destroys it at the end of the frame and calls
            // OnDestroy.
            gameObject.transform.SetParent(null);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Live(Engine.scene).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public readonly Transform transform = new();
        internal readonly List<Component> components = new();
        private bool _active = true;

        public GameObject(string name) : this(name, Engine.scene.transform)
        {
        }

        internal GameObject(string name, Transform parent)
        {
            this.name = name;
            transform.gameObject = this;
            transform.SetParent(parent);
        }

        public bool activeInHierarchy =>
            this == Engine.scene || _active && transform.parent != null && transform.parent.gameObject.activeInHierarchy;

        public void SetActive(bool value)
        {
            _active = value;
            Engine.Reveal(this);
            Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>())
            {
                if (!components.Any(required.type.IsInstanceOfType))
                {
                    AddComponent(required.type);
                }
            }

            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.Relink(new Dictionary<Object, Object>());
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName)
        {
            // A message that no behaviour handles is silently ignored here, whereas Unity's
            // SendMessage logs an error by default, because it requires a receiver.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName);
            }
        }

        internal GameObject Clone(Transform parent, Dictionary<Object, Object> clones)
        {
            var clone = new GameObject(name, parent) { _active = _active };
            clones[this] = clone;
            foreach (Component component in components)
            {
                Component copy = component.Copy();
                clone.components.Add(copy);
                clones[component] = copy;
            }

            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(clone.transform, clones);
            }

            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal virtual string Looks => null;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }

        internal void Relink(Dictionary<Object, Object> clones)
        {
            for (Type type = GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value is Object original && clones.TryGetValue(original, out Object clone))
                    {
                        field.SetValue(this, clone);
                    }
                    else if (typeof(UnityEventBase).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(this, Activator.CreateInstance(field.FieldType));
                    }
                }
            }
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new();

        public void SetParent(Transform value)
        {
            parent?.children.Remove(this);
            parent = value;
            parent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
        private Dictionary<IEnumerator, float> _routines = new();

        /// <summary>
        /// StartCoroutine returns nothing here, unlike Unity's Coroutine handle, and there is no
        /// StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Step(routine);
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            copy._routines = new Dictionary<IEnumerator, float>();
            return copy;
        }

        internal void Call(string method)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            GetType().GetMethod(method, flags, Type.EmptyTypes)?.Invoke(this, null);
        }

        internal void ResumeCoroutines()
        {
            foreach (IEnumerator routine in _routines.Where(r => r.Value <= Time.time).Select(r => r.Key).ToList())
            {
                Step(routine);
            }
        }

        private void Step(IEnumerator routine)
        {
            if (!routine.MoveNext())
            {
                _routines.Remove(routine);
                return;
            }

            // Only WaitForSeconds delays a routine. Any other yielded value, including a nested
            // routine, counts as no wait, so a routine started in Update can step again in the
            // same frame when coroutines are resumed, where Unity would wait for the next frame.
            _routines[routine] = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    public class SerializeField : Attribute
    {
    }
}

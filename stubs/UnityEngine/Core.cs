// Stand-in for the Unity engine (not Unity's code): its object model of game objects, components,
// behaviours, transforms and coroutine yield instructions, only as far as this game's scripts and
// the player program use them. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            // Equals compares references only, so a destroyed object's Equals(null) is false here,
            // while Unity's Equals treats it as null.
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Engine.Clone(original, parent, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
        {
            T clone = Engine.Clone(original, parent, position);
            Engine.RootOf(clone).transform.rotation = rotation;
            return clone;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            if (obj != null)
            {
                Engine.pendingDestroy.Add((obj, Time.time + t));
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject root = Engine.RootOf(target).transform.root.gameObject;
            root.ownScene = SceneManagement.SceneManager.dontDestroyScene;
        }

        /// <summary>
        /// Only components are scanned, so FindObjectsOfType&lt;GameObject&gt; gives an empty array
        /// in this stub, unlike Unity, which returns the active game objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Component c in Engine.components)
            {
                if (c is T t && c.gameObject.activeInHierarchy)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal SceneManagement.Scene ownScene;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            ownScene = SceneManagement.SceneManager.sceneForNewObjects;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get; internal set; }

        public SceneManagement.Scene scene
        {
            get { return transform.root.gameObject.ownScene; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            if (value)
            {
                Engine.AwakeTree(this);
            }
            else
            {
                Engine.StopCoroutines(owner => Engine.IsWithin(owner.transform, transform));
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Engine.Attach(this, new T());
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Inactive children are searched too, unlike Unity's default GetComponentInChildren, which
        /// skips inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            T own = GetComponent<T>();
            if (own != null || transform.parent == null)
            {
                return own;
            }
            return transform.parent.gameObject.GetComponentInParent<T>();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        [NonSerialized] internal bool awoken;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnEnabledChanged();
                }
            }
        }

        internal virtual void OnEnabledChanged()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(owner => owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // World position is only the sum of local offsets, ignoring parent rotation and scale,
            // unlike Unity; rotation is likewise not inherited from the parent.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Keeps the world position, as Unity's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingFor;
        internal float resumeAt;
        internal int yieldFrame;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time)
        {
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitUntil
    {
        internal Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

// Stand-in for the Unity engine (not Unity's code): the frame loop the player program runs
// (input, FixedUpdate, trigger physics, Start, Update, coroutines, animators, end of frame and
// destruction), the messages it sends, cloning, and Input, Time, Screen, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(Object target, float at)> pendingDestroy = new List<(Object, float)>();
        internal static int frame;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;

        // Clears every object, scene, coroutine and key, as a fresh start of the player.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray())
            {
                DestroyNow(o);
            }
            coroutines.Clear();
            pendingDestroy.Clear();
            touching.Clear();
            SceneManager.Reset();
            Input.Next(new KeyCode[0]);
            Input.Next(new KeyCode[0]);
            frame = 0;
            Application.quitRequested = false;
        }

        /// <summary>
        /// One call is one frame, and FixedUpdate runs exactly once in it with a fixed step of 0.02
        /// seconds, unlike Unity, which runs FixedUpdate zero or more times per frame by its fixed
        /// timestep.
        /// </summary>
        public static void Frame(IEnumerable<KeyCode> keys)
        {
            frame++;
            Input.Next(keys);
            foreach (MonoBehaviour b in Snapshot<MonoBehaviour>())
            {
                if (b.started && Runs(b))
                {
                    Send(b, "FixedUpdate");
                }
            }
            Physics();
            foreach (MonoBehaviour b in Snapshot<MonoBehaviour>())
            {
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Snapshot<MonoBehaviour>())
            {
                if (b.started && Runs(b))
                {
                    Send(b, "Update");
                }
            }
            ResumeCoroutines(false);
            foreach (Animator a in Snapshot<Animator>())
            {
                if (Runs(a))
                {
                    a.Advance(Time.deltaTime);
                }
            }
            ResumeCoroutines(true);
            foreach (var pending in pendingDestroy.ToArray())
            {
                if (pending.at <= Time.time + 0.0001f)
                {
                    pendingDestroy.Remove(pending);
                    if (pending.target is GameObject o)
                    {
                        DestroyNow(o);
                    }
                    else if (pending.target is Component c && !c.destroyed)
                    {
                        c.gameObject.components.Remove(c);
                        Remove(c);
                    }
                }
            }
        }

        static List<T> Snapshot<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found;
        }

        static bool Runs(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        // Calls the named method, private ones too, and prints an exception as one console line.
        internal static void Send(Component target, string name, params object[] args)
        {
            Invoke(target, Find(target.GetType(), name, args.Length), args);
        }

        // An animation event passes its int to a method that takes one.
        internal static void SendEvent(Component target, string name, int value)
        {
            MethodInfo withInt = Find(target.GetType(), name, 1);
            if (withInt != null)
            {
                Invoke(target, withInt, value);
            }
            else
            {
                Send(target, name);
            }
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name + parameters), out MethodInfo method))
            {
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name == name && m.GetParameters().Length == parameters)
                    {
                        method = m;
                    }
                }
                methods[(type, name + parameters)] = method;
            }
            return method;
        }

        static void Invoke(Component target, MethodInfo method, params object[] args)
        {
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        internal static void Report(Exception e)
        {
            MethodBase where = new StackTrace(e).GetFrame(0)?.GetMethod();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + (where == null ? "" : " (at " + where.DeclaringType?.Name + "." + where.Name + ")"));
        }

        internal static Component Attach(GameObject o, Component c)
        {
            c.gameObject = o;
            c.name = o.name;
            if (c is Transform t)
            {
                Transform old = o.transform;
                o.transform = t;
                if (old != null)
                {
                    o.components.Remove(old);
                    components.Remove(old);
                    t.parentTransform = old.parentTransform;
                    if (t.parentTransform != null)
                    {
                        t.parentTransform.children[t.parentTransform.children.IndexOf(old)] = t;
                    }
                    t.children = old.children;
                    t.children.ForEach(child => child.parentTransform = t);
                    t.localPosition = old.localPosition;
                }
            }
            o.components.Add(c);
            components.Add(c);
            if (!building && o.activeInHierarchy)
            {
                Awake(c);
            }
            return c;
        }

        static void Awake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
        }

        internal static void AwakeTree(GameObject o)
        {
            if (building)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                if (!c.awoken && c.gameObject.activeInHierarchy && IsWithin(c.transform, o.transform))
                {
                    Awake(c);
                }
            }
        }

        internal static bool IsWithin(Transform t, Transform root)
        {
            return t == root || (t.parent != null && IsWithin(t.parent, root));
        }

        internal static void StopCoroutines(Predicate<MonoBehaviour> owners)
        {
            foreach (Coroutine c in coroutines)
            {
                if (owners(c.owner))
                {
                    c.stopped = true;
                }
            }
        }

        // Runs a scene builder, then wakes what it made, in creation order.
        internal static void Build(Action builder)
        {
            int first = components.Count;
            building = true;
            try
            {
                builder();
            }
            finally
            {
                building = false;
            }
            foreach (Component c in components.GetRange(first, components.Count - first))
            {
                if (!c.destroyed && c.gameObject.activeInHierarchy)
                {
                    Awake(c);
                }
            }
        }

        internal static GameObject RootOf(Object o)
        {
            return o is Component c ? c.gameObject : (GameObject)o;
        }

        internal static void DestroyNow(GameObject o)
        {
            if (o.destroyed)
            {
                return;
            }
            foreach (Transform child in o.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            o.transform.parent?.children.Remove(o.transform);
            o.destroyed = true;
            objects.Remove(o);
            foreach (Component c in o.components)
            {
                Remove(c);
            }
        }

        static void Remove(Component c)
        {
            c.destroyed = true;
            components.Remove(c);
            StopCoroutines(owner => ReferenceEquals(owner, c));
        }

        // Copies the whole hierarchy with every component and its field values, pointing references
        // into the original at their counterparts in the clone.
        internal static T Clone<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            GameObject source = RootOf(original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CopyObject(source, parent, map);
                foreach (var pair in map)
                {
                    if (pair.Key is Component from)
                    {
                        CopyFields(from, (Component)pair.Value, map);
                    }
                }
            }
            finally
            {
                building = wasBuilding;
            }
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
            }
            if (!building && copy.activeInHierarchy)
            {
                AwakeTree(copy);
            }
            return (T)map[original];
        }

        static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.active = source.active;
            copy.transform.SetParent(parent);
            map[source] = copy;
            foreach (Component c in source.components)
            {
                Component counterpart = c is Transform && c.GetType() == copy.transform.GetType() ? copy.transform : Attach(copy, (Component)Activator.CreateInstance(c.GetType()));
                map[c] = counterpart;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyObject(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Private fields without NonSerialized are copied too, unlike Unity's Instantiate,
                // which copies only serialized fields (public ones or those marked
                // SerializeField).
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object counterpart))
            {
                return counterpart;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more || c.stopped)
            {
                coroutines.Remove(c);
                return;
            }
            c.waitingFor = c.routine.Current;
            c.yieldFrame = frame;
            if (c.waitingFor is WaitForSeconds wait)
            {
                c.resumeAt = Time.time + wait.seconds;
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.stopped)
                {
                    coroutines.Remove(c);
                    continue;
                }
                bool ready;
                if (c.waitingFor is WaitForEndOfFrame)
                {
                    ready = endOfFrame;
                }
                else if (endOfFrame || c.yieldFrame == frame)
                {
                    ready = false;
                }
                else if (c.waitingFor is WaitForSeconds)
                {
                    ready = Time.time >= c.resumeAt - 0.0001f;
                }
                else if (c.waitingFor is WaitUntil until)
                {
                    ready = until.predicate();
                }
                else
                {
                    ready = true;
                }
                if (ready)
                {
                    Step(c);
                }
            }
        }

        // Moves bodies by their velocity, then tells both sides of each trigger that a body's
        // box begins to overlap.
        static void Physics()
        {
            // Velocity moves each body, but gravityScale is never applied and no collision is
            // resolved, unlike Unity's 2D physics.
            foreach (Rigidbody2D body in Snapshot<Rigidbody2D>())
            {
                if (body.gameObject.activeInHierarchy)
                {
                    body.position += body.velocity * Time.deltaTime;
                }
            }
            // Overlap uses only offset and size, ignoring rotation and scale, and only
            // OnTriggerEnter2D is ever sent, with no exit or stay messages, unlike Unity.
            List<BoxCollider2D> boxes = Snapshot<BoxCollider2D>().FindAll(b => Runs(b));
            foreach (BoxCollider2D trigger in boxes)
            {
                foreach (BoxCollider2D other in boxes)
                {
                    if (!trigger.isTrigger || other.GetComponent<Rigidbody2D>() == null || trigger.gameObject == other.gameObject)
                    {
                        continue;
                    }
                    if (!trigger.Overlaps(other))
                    {
                        touching.Remove((trigger, other));
                    }
                    else if (touching.Add((trigger, other)))
                    {
                        SendTrigger(trigger.gameObject, other);
                        SendTrigger(other.gameObject, trigger);
                    }
                }
            }
        }

        // As in Unity, a behaviour gets physics messages only once it has started.
        static void SendTrigger(GameObject o, Collider2D other)
        {
            foreach (Component c in o.components.ToArray())
            {
                if (c is MonoBehaviour b && b.started && !b.destroyed)
                {
                    Send(b, "OnTriggerEnter2D", other);
                }
            }
        }
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        internal static void Next(IEnumerable<KeyCode> keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !before.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !held.Contains(key) && before.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            // Every axis but "Horizontal" gives 0, and keys give -1, 0 or 1 at once with no
            // smoothing, unlike Unity, where "Vertical" reads the up and down keys, keyboard axes
            // ease toward their value and an undefined name throws.
            if (axisName != "Horizontal")
            {
                return 0;
            }
            return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            // Fixed at 0.02 seconds every frame, unlike Unity, where deltaTime is the measured
            // time of the last frame.
            get { return 0.02f; }
        }

        public static float time
        {
            // Derived from the frame count, so it advances by exactly 0.02 per frame; for example,
            // frame 50 gives 1 second.
            get { return Engine.frame * 0.02f; }
        }
    }

    public static class Screen
    {
        public static int width
        {
            // The size is fixed at 1920 by 1080, unlike Unity, which reports the real window size.
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        public static void Quit()
        {
            // Only sets the flag and never stops anything, unlike Unity, which closes the player.
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to the console instead of Unity's log.
            Console.WriteLine(message);
        }
    }
}

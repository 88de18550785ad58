// Stand-in for the Unity engine (not Unity's code): the components and assets this game uses.
// Nothing is drawn or heard: cameras map screen and world points, sprites keep their flips, sound
// sources keep their clip and playing state, and the animator plays clips and sends their events.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        Vector3 ViewSize
        {
            get { return new Vector3(orthographicSize * 2 * Screen.width / Screen.height, orthographicSize * 2, 1); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x / Screen.width - 0.5f) * ViewSize.x, c.y + (position.y / Screen.height - 0.5f) * ViewSize.y, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(((position.x - c.x) / ViewSize.x + 0.5f) * Screen.width, ((position.y - c.y) / ViewSize.y + 0.5f) * Screen.height, position.z - c.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 a = (Vector2)transform.position + offset, b = (Vector2)other.transform.position + other.offset;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class BoxCollider : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX, flipY;

        public Bounds bounds
        {
            // The size comes from the transform's local scale, not from the sprite, unlike Unity,
            // whose bounds enclose the drawn sprite in world space.
            get { return new Bounds(transform.position, transform.localScale); }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop is called, unlike Unity, where it turns false once
            // the clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// Does nothing here, unlike Unity, which plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Both Stop and Emit do nothing in this stub, unlike Unity, which stops emission or emits
        /// particles.
        /// </summary>
        public void Stop()
        {
        }

        public void Emit(int count)
        {
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public string sortingLayerName;
        public int sortingOrder;
    }

    // Plays the clips it is given: the first is the entry clip; a clip starts on Play, on a bool of
    // its name turning true, and (the entry clip) when the animator is enabled. Other clips go back
    // to the entry clip once their last event has run.
    public class Animator : Behaviour
    {
        public AnimationClip[] clips = new AnimationClip[0];
        [NonSerialized] AnimationClip current;
        [NonSerialized] float time;
        [NonSerialized] int plays;
        [NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();

        AnimationClip Entry
        {
            get { return clips.Length > 0 ? clips[0] : null; }
        }

        public void SetBool(string name, bool value)
        {
            bools.TryGetValue(name, out bool was);
            bools[name] = value;
            if (value && !was)
            {
                Play(name);
            }
        }

        public void Play(string stateName)
        {
            foreach (AnimationClip clip in clips)
            {
                if (clip.name == stateName)
                {
                    Start(clip);
                }
            }
        }

        void Start(AnimationClip clip)
        {
            current = clip;
            time = 0;
            plays++;
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            AnimationClip clip = current ?? Entry;
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip } };
        }

        internal override void OnEnabledChanged()
        {
            if (enabled)
            {
                Start(Entry);
            }
        }

        internal void Advance(float deltaTime)
        {
            current = current ?? Entry;
            if (current == null)
            {
                return;
            }
            AnimationClip clip = current;
            int play = plays;
            float from = time;
            time += deltaTime;
            foreach (AnimationEvent e in clip.events)
            {
                if (e.time > from + 0.0001f && e.time <= time + 0.0001f)
                {
                    foreach (Component c in gameObject.components.ToArray())
                    {
                        if (c is MonoBehaviour && !c.destroyed)
                        {
                            Engine.SendEvent(c, e.functionName, e.intParameter);
                        }
                    }
                    if (plays != play || !enabled || !gameObject.activeInHierarchy)
                    {
                        return;
                    }
                }
            }
            if (clip != Entry && time >= clip.length)
            {
                Start(Entry);
            }
        }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; set; }
    }

    public class AnimationClip : Object
    {
        List<AnimationEvent> eventList = new List<AnimationEvent>();

        public AnimationEvent[] events
        {
            get { return eventList.ToArray(); }
        }

        public float length
        {
            // The time of the last added event stands in for the length, unlike Unity, where the
            // length comes from the clip's animation data.
            get { return eventList.Count == 0 ? 0 : eventList[eventList.Count - 1].time; }
        }

        public void AddEvent(AnimationEvent evt)
        {
            eventList.Add(evt);
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        // Art and sound are not part of this build: every path gives a blank asset of that name.
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }

    public class StateMachineBehaviour
    {
    }
}

// Stand-in for Unity's scene manager (UnityEngine.SceneManagement), not Unity's code: the player
// gives it one builder per scene name; loads and unloads happen at once, the async ones too.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single, Additive
    }

    public class Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static Scene dontDestroyScene = new Scene { name = "DontDestroyOnLoad" };
        static List<Scene> loaded = new List<Scene>();
        static Scene active, building;

        internal static Scene sceneForNewObjects
        {
            get { return building ?? active; }
        }

        internal static void Reset()
        {
            loaded.Clear();
            active = null;
        }

        public static int sceneCount
        {
            get { return loaded.Count; }
        }

        public static Scene GetSceneAt(int index)
        {
            return loaded[index];
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static Scene GetSceneByName(string name)
        {
            // A name that is not loaded gives null in this stub, unlike Unity, which returns an
            // invalid Scene value.
            return loaded.Find(s => s.name == name);
        }

        public static bool SetActiveScene(Scene scene)
        {
            // Always returns true and accepts any scene, unlike Unity, which returns false for a
            // scene that is not loaded.
            active = scene;
            return true;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        // Single mode destroys every object that DontDestroyOnLoad does not keep.
        public static void LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!builders.TryGetValue(sceneName, out Action builder))
            {
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject o in Engine.objects.ToArray())
                {
                    if (o.scene != dontDestroyScene)
                    {
                        Engine.DestroyNow(o);
                    }
                }
                loaded.Clear();
            }
            Scene scene = new Scene { name = sceneName };
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single)
            {
                active = scene;
            }
            building = scene;
            try
            {
                Engine.Build(builder);
            }
            finally
            {
                building = null;
            }
        }

        public static void UnloadSceneAsync(string sceneName)
        {
            Scene scene = GetSceneByName(sceneName);
            loaded.Remove(scene);
            foreach (GameObject o in Engine.objects.ToArray())
            {
                if (o.scene == scene)
                {
                    Engine.DestroyNow(o);
                }
            }
            if (active == scene)
            {
                active = loaded.Count > 0 ? loaded[0] : null;
            }
        }
    }
}

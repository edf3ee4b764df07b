// Stand-in for the Unity player loop: not part of Unity's API, but the driver that does the engine's part here.
// The example and the tests register the scenes' builders, load a scene, set the next frame's mouse and keys,
// send mouse messages to an object and run frames; each frame calls Start, the mouse messages and Update,
// then carries out Destroy and SceneManager.LoadScene. A script's exception goes to standard error.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool mouseDown;
        internal static Vector3 mouse;
        internal static KeyCode? key;
        internal static string nextScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<GameObject, string>> messages = new List<KeyValuePair<GameObject, string>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static string Scene { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static Action<string> SceneLoaded;

        // start clean: no objects, no scenes, the window at 1280x720, Random seeded
        public static void Reset(int seed)
        {
            objects.Clear();
            destroyQueue.Clear();
            scenes.Clear();
            messages.Clear();
            nextScene = null;
            Scene = null;
            SceneLoaded = null;
            QuitRequested = false;
            mouseDown = false;
            key = null;
            Screen.width = 1280;
            Screen.height = 720;
            Physics2D.autoSimulation = true;
            Random.InitState(seed);
        }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void LoadScene(string name)
        {
            Scene = name;
            scenes[name]();
            if (SceneLoaded != null) SceneLoaded(name);
        }

        // an object outside the scene: never updated, never found; Instantiate makes live copies
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            MakePrefab(go);
            return go;
        }

        internal static void MakePrefab(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        public static List<GameObject> Roots()
        {
            return objects.FindAll(go => go.transform.parent == null);
        }

        public static void Click(Vector3 at)
        {
            mouse = at;
            mouseDown = true;
        }

        public static void Key(KeyCode k)
        {
            key = k;
        }

        // OnMouseDown, OnMouseEnter, OnMouseExit: delivered in the next frame, after Start and before Update
        public static void Send(GameObject go, string message)
        {
            messages.Add(new KeyValuePair<GameObject, string>(go, message));
        }

        public static void Frame(float step)
        {
            Time.deltaTime = step;
            Time.unscaledDeltaTime = step;
            foreach (Behaviour b in Live())
            {
                if (b.awoken && !b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (KeyValuePair<GameObject, string> m in messages.ToArray())
            {
                if (m.Key.destroyed || !m.Key.activeInHierarchy) continue;
                foreach (Component c in m.Key.components.ToArray())
                {
                    if (c is Behaviour b) Call(b, m.Value);
                }
            }
            messages.Clear();
            foreach (Behaviour b in Live())
            {
                if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            mouseDown = false;
            key = null;
            // Destroyed objects and components are only unlinked from the lists: no OnDisable or
            // OnDestroy runs, as it would in Unity.
            while (destroyQueue.Count > 0)
            {
                Object[] gone = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in gone)
                {
                    if (o is GameObject go) Remove(go, true);
                    else if (o is Component c) c.gameObject.components.Remove(c);
                }
            }
            if (nextScene != null)
            {
                string s = nextScene;
                nextScene = null;
                // Objects left behind by a scene change are dropped the same way, with no
                // OnDisable or OnDestroy.
                foreach (GameObject go in Roots())
                {
                    if (!go.keep) Remove(go, true);
                }
                LoadScene(s);
            }
        }

        internal static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            Call(b, "OnEnable");
        }

        static List<Behaviour> Live()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is Behaviour b) list.Add(b);
                }
            }
            return list;
        }

        static void Remove(GameObject go, bool top)
        {
            if (go.destroyed) return;
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Remove(child.gameObject, false);
            if (top && go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        static void Call(Behaviour b, string name)
        {
            MethodInfo m;
            if (!methods.TryGetValue((b.GetType(), name), out m))
            {
                m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(b.GetType(), name)] = m;
            }
            if (m == null) return;
            try
            {
                // A Start written as a coroutine returning IEnumerator is invoked, but its
                // iterator is never stepped, where Unity would run it as a coroutine.
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(b.GetType().Name + "." + name + " on " + b.name + ": " + e.InnerException);
            }
        }
    }
}

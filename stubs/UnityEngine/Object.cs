// Stand-in for the Unity engine's object model: Object, GameObject, Component, MonoBehaviour, Transform.
// Unity does not run here; this keeps the game's scripts' lifecycle (Awake, OnEnable, Start, Update),
// Instantiate, Destroy and the look-ups they use. Nothing is drawn. Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string myName;
        public virtual string name { get { return myName; } set { myName = value; } }

        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        /// <summary>
        /// Marks the root of the target's hierarchy, so a child keeps its whole tree; Unity's
        /// DontDestroyOnLoad works only on root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.keep = true;
        }

        /// <summary>
        /// Only a GameObject can be passed: a Component fails the cast, while Unity clones its
        /// object and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject copy = Clone((GameObject)(Object)original, null);
            if (copy.activeSelf) copy.Activate();
            return (T)(Object)copy;
        }

        static GameObject Clone(GameObject src, Transform parent)
        {
            GameObject go = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
            go.activeSelf = src.activeSelf;
            if (parent != null) go.transform.SetParent(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.angle = src.transform.angle;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = go.Add(c.GetType());
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Values are copied as they stand, so a reference to something inside the
                        // original keeps pointing there, where Unity redirects it to the copy.
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField)) || !(c is MonoBehaviour)) f.SetValue(n, f.GetValue(c));
                    }
                }
            }
            foreach (Transform child in src.transform.children) Clone(child.gameObject, go.transform);
            return go;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, keep, destroyed;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// The whole name is compared; a path with slashes is not split into parts as Unity's Find
        /// does.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.name == name && !go.destroyed && go.activeInHierarchy) return go;
            }
            return null;
        }

        internal Component Add(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            Component c = Add(typeof(T));
            if (!prefab && activeInHierarchy) Engine.Wake(c);
            return (T)c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// Turning an object off calls no OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (!prefab && value && activeInHierarchy) Activate();
        }

        // Awake (once) and OnEnable for this object and its active children, as on activation
        internal void Activate()
        {
            foreach (Component c in components.ToArray()) Engine.Wake(c);
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Activate();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// There is no enabled flag, so a script runs whenever its object is active.
        /// </summary>
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal float angle;
        Transform myParent;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent { get { return myParent; } }
        public Transform root { get { return myParent == null ? this : myParent.root; } }
        public int childCount { get { return children.Count; } }

        /// <summary>
        /// Only the parent's position is added; Unity's world position also applies the parent's
        /// rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get { return myParent == null ? localPosition : myParent.position + localPosition; }
            set { localPosition = myParent == null ? value : value - myParent.position; }
        }

        public Vector3 right { get { return Turn(new Vector3(1, 0, 0)); } }
        public Vector3 up { get { return Turn(new Vector3(0, 1, 0)); } }

        public void SetParent(Transform p)
        {
            Vector3 world = position;
            if (myParent != null) myParent.children.Remove(this);
            myParent = p;
            if (p != null)
            {
                p.children.Add(this);
                if (p.gameObject.prefab) Engine.MakePrefab(gameObject);
            }
            position = world;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string n)
        {
            foreach (Transform c in children)
            {
                if (c.name == n) return c;
            }
            return null;
        }

        public void Translate(Vector3 translation)
        {
            position = position + Turn(translation);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        /// <summary>
        /// Only the z angle accumulates; the x and y angles are dropped.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            angle += zAngle;
        }

        Vector3 Turn(Vector3 v)
        {
            if (angle == 0) return v;
            double r = angle * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
        }
    }
}

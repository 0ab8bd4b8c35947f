// Stand-in for the Unity engine, not the engine itself: Object, GameObject and Component with the
// members the game's scripts call and just enough behaviour for them to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool mDestroyed;

        public virtual string name { get; set; }

        // False when null or destroyed, as in Unity.
        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.mDestroyed;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Copies a GameObject with its children and its components' public and [SerializeField]
        // fields; references into the copied hierarchy point at the copies.
        public static Object Instantiate(Object original)
        {
            // Only GameObjects can be copied here; Unity also takes a Component, copies its whole
            // object and returns the copy's component.
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    foreach (FieldInfo f in Fields(pair.Key.GetType()))
                        f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), map));
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = source.transform.position;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            // Awake runs here on every copied behaviour, inactive ones too, while Unity waits
            // until an object is active.
            foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>(true))
                b.Call("Awake");
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.mComponents.Skip(1))
                map[c] = copy.Add(c.GetType());
            foreach (Transform child in source.transform.mChildren)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        yield return f;
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if ((object)o != null)
                return map.ContainsKey(o) ? map[o] : o;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value == null || value is string || value.GetType().IsValueType)
                return value;
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(value, null);
        }

        public static void Destroy(Object obj)
        {
            // The object is destroyed at once and no OnDisable or OnDestroy is called, while Unity
            // destroys at the end of the frame and calls OnDestroy; a Component argument throws
            // InvalidCastException here, where Unity removes just that component.
            GameObject go = (GameObject)obj;
            foreach (Transform child in go.transform.mChildren.ToArray())
                Destroy(child.gameObject);
            go.transform.parent = null;
            go.mDestroyed = true;
            foreach (Component c in go.mComponents)
                c.mDestroyed = true;
            GameObject.sAll.Remove(go);
        }

        /// <summary>
        /// A Component argument throws here, where Unity keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).mKept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> sAll = new List<GameObject>();
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mKept;
        private bool mActive = true;

        /// <summary>
        /// Any string is accepted here; Unity throws when a tag is not defined.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            sAll.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return mActive; } }
        public bool activeInHierarchy { get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        // An active object of that name.
        public static GameObject Find(string name)
        {
            return sAll.Find(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>
        /// Only the flag changes here: no OnEnable or OnDisable is called, as Unity would.
        /// </summary>
        public void SetActive(bool value)
        {
            mActive = value;
        }

        // Runs the behaviour's Awake.
        public T AddComponent<T>() where T : Component
        {
            // Awake runs even on an inactive object and no OnEnable follows, while Unity calls
            // both only once the object is active.
            T c = (T)Add(typeof(T));
            MonoBehaviour b = c as MonoBehaviour;
            if (b)
                b.Call("Awake");
            return c;
        }

        internal Component Add(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.mGameObject = this;
            mComponents.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return mComponents.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return mComponents.OfType<T>().ToArray();
        }

        // Active objects only, as in Unity 4.
        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(GetComponents<T>());
                foreach (Transform child in transform.mChildren)
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }

        // Calls methodName, private too, on each behaviour of an active object.
        public void SendMessage(string methodName, object value = null)
        {
            if (activeInHierarchy)
            {
                // A message that no behaviour handles is dropped silently here; by default Unity
                // logs an error for it.
                foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
                    b.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject.transform; } }
        public string tag { get { return mGameObject.tag; } }
        public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }

        // Advances what the component plays by one frame.
        internal virtual void Advance(float dt)
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mStarted;

        public void Invoke(string methodName, float time)
        {
            Host.sInvokes.Add((this, methodName, Time.time + time));
        }

        // Looks methodName up through the base classes, as Unity does; an exception is logged
        // and the frame goes on.
        internal bool Call(string methodName, object value = null)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogError(e.InnerException, this);
                    }
                    return true;
                }
            }
            return false;
        }
    }
}

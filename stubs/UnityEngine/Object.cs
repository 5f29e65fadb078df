// Stand-in for the Unity engine (not Unity's code): objects, components and their copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object, or a component of a destroyed object, compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = Gone(a);
            bool bNull = Gone(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        static bool Gone(Object o)
        {
            return (object)o == null || o.destroyed || o is Component && ((Component)o).gameObject.destroyed;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        /// <summary>
        /// Gives the bare name, while Unity's ToString also adds the object's type in parentheses.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj != null)
                Engine.destroying.Add(obj);
        }

        /// <summary>
        /// Only a GameObject can be copied in this stub: a component passed here leaves source null
        /// and the copy fails, while Unity copies the component's whole object and returns the
        /// copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            foreach (var pair in map)
                if (pair.Key is Component)
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            Engine.Awake(copy);
            return copy as T;
        }

        /// <summary>
        /// The rotation argument is ignored here, unlike Unity, which also sets the copy's
        /// rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            (copy as GameObject).transform.position = position;
            return copy;
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform.GetType());
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            foreach (Component c in source.components.Skip(1))
                map[c] = copy.AddComponent(c.GetType(), false);
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        // Copies what Unity serializes: public and [SerializeField] fields, and the engine's own.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (f.IsDefined(typeof(NonSerializedAttribute)))
                        continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)) || (t.Namespace ?? "").StartsWith("UnityEngine"))
                        f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object && map.TryGetValue((Object)value, out mapped))
                return mapped;
            if (value is Events.UnityEvent)
                return ((Events.UnityEvent)value).Copy();
            if (value is Array) {
                var array = (Array)((Array)value).Clone();
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Remap(array.GetValue(i), map), i);
                return array;
            }
            // Other values are shared rather than copied, so a List field ends up as the same list
            // in both objects, while Unity gives the clone its own copy of a serialized list.
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool asset;

        // A RectTransform among the types makes this a UI object.
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)AddComponent(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform), false);
            foreach (Type t in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(t, false);
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split(new[] { '/' }, 2);
            foreach (GameObject go in Engine.objects) {
                if (go.name != path[0])
                    continue;
                if (path.Length == 1)
                    return go;
                Transform child = go.transform.Find(path[1]);
                if (child != null)
                    return child.gameObject;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T), true);
        }

        internal Component AddComponent(Type type, bool awake)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (awake)
                Engine.Awake(this);
            return c;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        // Sends the message to every script on this object that has such a method.
        public void SendMessage(string methodName, params object[] args)
        {
            foreach (MonoBehaviour m in GetComponents<MonoBehaviour>())
                Engine.Send(m, methodName, args);
        }

        // Host side: takes this object and its children out of the scene, as a prefab to copy.
        public GameObject MakePrefab()
        {
            asset = true;
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children)
                child.gameObject.MakePrefab();
            return this;
        }
    }

    public class Component : Object
    {
        [NonSerialized]
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, time, false, () => Engine.Send(this, methodName));
        }

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.Step(this, routine);
        }
    }

    public class Transform : Component
    {
        [NonSerialized]
        public Transform parent;
        [NonSerialized]
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        /// <summary>
        /// World position here is only the sum of local offsets up the parents, while Unity also
        /// applies each parent's rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // A child by name, or by a path such as "Viewport/Content".
        public Transform Find(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/')) {
                found = found.children.FirstOrDefault(c => c.gameObject.name == part);
                if (found == null)
                    return null;
            }
            return found;
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null)
                parent.children.Remove(this);
            parent = p;
            if (p != null)
                p.children.Add(this);
            if (worldPositionStays)
                position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}

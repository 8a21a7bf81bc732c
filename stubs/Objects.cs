// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, ScriptableObject): objects, their components and the transform
// hierarchy. The life cycle that calls the scripts is run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in the engine, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        /// <summary>
        /// Only the same reference counts as equal here. Unity's Equals follows its == rules
        /// instead, so a destroyed object gives true for Equals(null) there but false in this stub.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// This gives only the name, whereas Unity's ToString adds the object's type in parentheses
        /// after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, new Pose { position = position, rotation = rotation });
        }

        class Pose
        {
            public Vector3 position;
            public Quaternion rotation;
        }

        static Object Instantiate(Object original, Pose pose)
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneInto(map, null);
            clone.name = source.name + "(Clone)";
            if (pose != null)
            {
                clone.transform.localPosition = pose.position;
                clone.transform.localRotation = pose.rotation;
            }
            foreach (var pair in map)
                if (pair.Value is Component)
                    ((Component)pair.Value).RemapFields(map);
            Host.Awaken(clone);
            return component != null ? map[component] : clone;
        }

        public static void Destroy(Object obj)
        {
            Host.DestroyLater(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Host.DestroyLater(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Host.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool prefab;
        bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            prefab = Host.makingPrefab;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool InScene { get { return !transform.root.gameObject.prefab && !destroyed; } }

        public void SetActive(bool value)
        {
            active = value;
            if (value) Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(require.m_Type0) == null) AddComponent(require.m_Type0);
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            component.OnAdded();
            Host.Awaken(this);
            return component;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

        /// <summary>
        /// The first live object in the scene with that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            // A name is matched only as a whole object name here. Unity reads a name that contains
            // '/' as a path through the hierarchy, so a path finds nothing in this stub.
            foreach (GameObject go in Host.objects)
                if (go.name == name && go.InScene && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// Calls the named method on every script of this object that has one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Host.Call((MonoBehaviour)c, methodName, value);
        }

        internal GameObject CloneInto(Dictionary<Object, Object> map, Transform parent)
        {
            bool making = Host.makingPrefab;
            Host.makingPrefab = false;
            var clone = new GameObject(name);
            Host.makingPrefab = making;
            clone.active = active;
            clone.components.Clear();
            map[this] = clone;
            foreach (Component c in components)
            {
                Component copy = c.CloneFor(clone);
                clone.components.Add(copy);
                map[c] = copy;
            }
            clone.transform.children.Clear();
            clone.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(clone.transform);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.CloneInto(map, clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
        public Collider2D collider2D { get { return gameObject.collider2D; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void OnAdded()
        {
        }

        /// <summary>
        /// A new instance with the fields copied; lists and arrays are copied, not shared.
        /// </summary>
        internal virtual Component CloneFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            foreach (FieldInfo field in Fields(GetType()))
            {
                object value = field.GetValue(this);
                if (value is Array) field.SetValue(copy, ((Array)value).Clone());
                else if (value is IList && value.GetType().IsGenericType)
                    field.SetValue(copy, Activator.CreateInstance(value.GetType(), value));
            }
            return copy;
        }

        /// <summary>
        /// Points references into the cloned hierarchy at their clones.
        /// </summary>
        internal void RemapFields(Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in Fields(GetType()))
            {
                object value = field.GetValue(this);
                if (value is Object && map.ContainsKey((Object)value)) field.SetValue(this, map[(Object)value]);
                else if (value is IList && !(value is Transform))
                {
                    var list = (IList)value;
                    for (int i = 0; i < list.Count; i++)
                        if (list[i] is Object && map.ContainsKey((Object)list[i])) list[i] = map[(Object)list[i]];
                }
            }
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return field;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public sealed class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 euler;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Quaternion rotation_ = Quaternion.identity;

        public Quaternion localRotation
        {
            get { return rotation_; }
            set { rotation_ = value; euler = value.eulerAngles; }
        }

        /// <summary>
        /// The angles as set, each brought into 0..360.
        /// </summary>
        public Vector3 localEulerAngles
        {
            get { return new Vector3(Mathf.Repeat(euler.x, 360), Mathf.Repeat(euler.y, 360), Mathf.Repeat(euler.z, 360)); }
            set { euler = value; rotation_ = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Only the world position is carried across the change of parent here. Unity's
                // parent setter also keeps the world rotation and scale, so here a child under a
                // rotated or scaled parent turns or resizes.
                Vector3 p = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string name)
        {
            // Only direct children are searched, by exact name. Unity's FindChild also accepts a
            // path with '/' that walks down through grandchildren.
            foreach (Transform child in children)
                if (child.gameObject.name == name) return child;
            return null;
        }

        /// <summary>
        /// Walks the children by index as they stand at each step, as the engine does.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return parentTransform == null ? localEulerAngles : rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); if (parentTransform == null) euler = value; }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 s = lossyScale;
            Vector3 p = Quaternion.Inverse(rotation) * (point - position);
            return new Vector3(s.x != 0 ? p.x / s.x : 0, s.y != 0 ? p.y / s.y : 0, s.z != 0 ? p.z / s.z : 0);
        }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Transform)MemberwiseClone();
            copy.gameObject = owner;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}

// Stand-in for the Unity engine, not the engine: the objects, components and transforms that the
// game's scripts use, with the lifecycle that Engine drives (see shared/ENGINE.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Engine.Destroy(obj, 0);

        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Instantiate(original, position, rotation);

        public static void DontDestroyOnLoad(Object target)
        {
            // Unity keeps only root objects and warns for any other. This stub instead walks up
            // from a child to its root and keeps that whole tree.
            var go = target as GameObject ?? ((Component)target).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.persistent = true;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool template, persistent;
        private bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && !template
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        /// <summary>
        /// Activating calls Awake (first time only) and OnEnable at once; deactivating stops the
        /// coroutines of this object and its children.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            if (was && !activeInHierarchy) Engine.StopInactiveRoutines();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (activeInHierarchy && c is MonoBehaviour b) Engine.Wake(b);
            return c;
        }

        public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);

        /// <summary>
        /// Here a tag that no object carries just gives an empty array; Unity throws when the tag
        /// is not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
            => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();

        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
    }

    public class Transform : Component
    {
        private Vector3 _position;
        private Vector3 angles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        [NonSerialized] private Transform _parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// The world position; children move with it.
        /// </summary>
        public Vector3 position
        {
            get => _position;
            set
            {
                var delta = value - _position;
                _position = value;
                foreach (var child in children) child.position += delta;
            }
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(angles.x, angles.y, angles.z);
            set => angles = value.eulerAngles;
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = Quaternion.Euler(value.x, value.y, value.z).eulerAngles;
        }

        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public Transform parent
        {
            get => _parent;
            set
            {
                for (var t = value; t != null; t = t._parent)
                {
                    if (t == this)
                    {
                        Debug.LogError("A transform cannot be parented under itself or its children.");
                        return;
                    }
                }
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
            => eulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                bool was = _enabled;
                _enabled = value;
                // Only the change from off to on calls anything. Unity also calls OnDisable when a
                // behaviour is turned off, which this setter never does.
                if (!was && value && this is MonoBehaviour b && b.awoken && go.activeInHierarchy) Engine.Call(b, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Engine.time + time, rate = repeatRate });
    }
}

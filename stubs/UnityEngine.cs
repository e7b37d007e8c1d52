// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour and the components that the scripts use). Plain, but real: destroyed objects equal
// null, Instantiate clones children and components, Transform composes world poses through the
// parent chain, and Invoke runs on scaled game time. The frame loop itself is in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && this == null;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = original.CloneTree(null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
            return copy;
        }

        // References inside the cloned hierarchy point at the clone's own objects, as in Unity.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (v is Object[] array && array.Any(e => e is not null && map.ContainsKey(e)))
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is not null && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
                        f.SetValue(c, copy);
                    }
                }
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if ((object)obj != null) Host.destroys.Add((Host.now + t, obj));
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
        public Component[] GetComponentsInChildren(Type type) => owner.GetComponentsInChildren(type);

        internal virtual Component CloneFor(GameObject g)
        {
            var c = (Component)MemberwiseClone();
            c.owner = g;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<(double due, string method)> invokes = new List<(double, string)>();

        public void Invoke(string methodName, float time) => invokes.Add((Host.now + time, methodName));
        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);
        public static void print(object message) => Debug.Log(message);

        internal override Component CloneFor(GameObject g)
        {
            var c = (MonoBehaviour)base.CloneFor(g);
            c.started = false;
            c.invokes = new List<(double, string)>();
            return c;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { owner = this };
            components.Add(transform);
            Host.world.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { owner = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T);

        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            if (activeInHierarchy)
            {
                found.AddRange(components.Where(type.IsInstanceOfType));
                for (int i = 0; i < transform.childCount; i++)
                    found.AddRange(transform.GetChild(i).gameObject.GetComponentsInChildren(type));
            }
            return found.ToArray();
        }

        public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// A tag that is not defined just finds nothing here (null, or an empty array from
        /// FindGameObjectsWithTag), unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(g => g.tag == tag).ToArray();

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = g;
            map[transform] = g.transform;
            g.transform.Attach(parent);
            g.transform.localPosition = transform.localPosition;
            g.transform.localRotation = transform.localRotation;
            foreach (Component c in components.Where(c => c is not Transform))
            {
                Component copy = c.CloneFor(g);
                g.components.Add(copy);
                map[c] = copy;
            }
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.CloneTree(g.transform, map);
            return g;
        }
    }

    public sealed class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        // Setting the parent keeps the world pose, as Unity does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Attach(value);
                position = p;
                rotation = r;
            }
        }

        internal void Attach(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger;
        // The collider is a box of this size around its object's position, along the world axes.
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
        // A force over one physics step on a body of mass 1.
        public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
    }

    public class Animator : Behaviour
    {
        string state = "";
        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// The layer index is ignored and the state is simply the last name passed to Play, with no
        /// transitions, while Unity keeps a state for each layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    public class LineRenderer : Component
    {
        Vector3 start, end;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Only two points are kept: index 0 sets the start and any other index sets the end,
        /// whereas Unity's LineRenderer holds positionCount points and needs an index below that
        /// count.
        /// </summary>
        public void SetPosition(int index, Vector3 position) { if (index == 0) start = position; else end = position; }
        public Vector3 GetPosition(int index) => index == 0 ? start : end;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set and needs no clip, whereas in Unity it turns false when
        /// the clip ends or playback is stopped.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Empty here: none of Unity's agent members exist, so this agent moves nothing.
    /// </summary>
    public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.UI
{
    // Only the namespace is used by the scripts.
    internal class Graphic { }
}

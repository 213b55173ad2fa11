// A stand-in for the engine (UnityEngine): objects, components, the transform hierarchy and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);

        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            foreach (Transform t in go.GetComponentsInChildren(typeof(Transform))) t.gameObject.persistent = true;
        }

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        private bool isActive = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];

        public bool active
        {
            get => isActive;
            set
            {
                isActive = value;
                if (value) Host.Wake(this);
            }
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in GetComponentsInChildren(typeof(Transform))) t.gameObject.active = state;
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            if (isActive && !Host.building && c is MonoBehaviour) Host.Wake(this);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        /// <summary>
        /// Collects components from inactive children too, unlike Unity, whose
        /// GetComponentsInChildren(Type) skips inactive objects unless asked to include them.
        /// </summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            List<Component> found = components.Where(type.IsInstanceOfType).ToList();
            foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren(type));
            return found.ToArray();
        }

        public void SendMessage(string methodName) => Host.Send(this, methodName, new object[0]);

        public void SendMessage(string methodName, object value) => Host.Send(this, methodName, new[] { value });

        public void BroadcastMessage(string methodName)
        {
            int receivers = 0;
            foreach (Transform t in GetComponentsInChildren(typeof(Transform))) receivers += Host.Call(t.gameObject, methodName, new object[0]);
            if (receivers == 0) Host.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);

        public Renderer renderer => GetComponent(typeof(Renderer)) as Renderer;
        public AudioSource audio => GetComponent(typeof(AudioSource)) as AudioSource;
        public Animation animation => GetComponent(typeof(Animation)) as Animation;
        public Rigidbody rigidbody => GetComponent(typeof(Rigidbody)) as Rigidbody;
        public Collider collider => GetComponent(typeof(Collider)) as Collider;
        public Camera camera => GetComponent(typeof(Camera)) as Camera;
        public ParticleEmitter particleEmitter => GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }

        public Component GetComponent(Type type) => owner.GetComponent(type);
        public Component GetComponent(string type) => owner.GetComponent(type);
        public Component[] GetComponentsInChildren(Type type) => owner.GetComponentsInChildren(type);
        public void SendMessage(string methodName) => owner.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
        public void BroadcastMessage(string methodName) => owner.BroadcastMessage(methodName);

        public Renderer renderer => owner.renderer;
        public AudioSource audio => owner.audio;
        public Animation animation => owner.animation;
        public Rigidbody rigidbody => owner.rigidbody;
        public Collider collider => owner.collider;
        public Camera camera => owner.camera;
        public ParticleEmitter particleEmitter => owner.particleEmitter;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName, object value) =>
            Host.StartCoroutine(this, (IEnumerator)Host.Method(GetType(), methodName, 1).Invoke(this, new[] { value }));

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>World position: a child follows its parent's position.</summary>
        public Vector3 position
        {
            // Only the parent's position is added here; the parent's rotation and scale, which
            // Unity applies to a child's world position, play no part.
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// Reads and writes the same rotation field that serves as the world rotation, so local and
        /// world angles always agree here, unlike Unity, where local angles are relative to the
        /// parent.
        /// </summary>
        public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 1e-5f) rotation = Quaternion.LookRotation(direction);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wakeAt;
        internal int wakeFrame;
    }
}

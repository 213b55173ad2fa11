// A stand-in for the engine (UnityEngine): the part the host program drives. It registers scenes, runs the
// frames (fixed step 0.02 s), sends messages, runs coroutines and physics, takes the mouse and lists the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float ScreenWidth = 640, ScreenHeight = 480;
        public static TextWriter Out = Console.Out;
        public static readonly List<string> Errors = new List<string>();
        public static string SceneName { get; private set; }

        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<string> drawn = new List<string>();
        private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static List<string> lastDrawn = new List<string>();
        internal static int pendingScene = -1, frame;
        internal static float time;
        internal static bool building, pressed, released;
        internal static Vector2 mouse;

        /// <summary>Registers a scene under the next build index.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Forgets every object, scene, save and error, as a fresh start of the player.</summary>
        public static void Reset(string prefsFile = null)
        {
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); drawn.Clear(); lastDrawn.Clear();
            scenes.Clear(); touching.Clear(); Errors.Clear();
            PlayerPrefs.values.Clear();
            PlayerPrefs.file = null;
            if (prefsFile != null) PlayerPrefs.Load(prefsFile);
            // Random is seeded with 1 on each reset, so runs repeat, while Unity's sequence
            // differs between runs.
            Random.source = new System.Random(1);
            Time.timeScale = 1;
            time = 0; frame = 0; pendingScene = -1; pressed = released = false;
        }

        /// <summary>Loads the scene of that build index at once.</summary>
        public static void Load(int index)
        {
            pendingScene = index;
            LoadPending();
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.step); i++) Frame();
        }

        /// <summary>Presses the mouse at a GUI point (pixels from the top-left) for one frame.</summary>
        public static void Press(float x, float y)
        {
            mouse = new Vector2(x, y);
            pressed = true;
            Frame();
        }

        public static void Release()
        {
            released = true;
            Frame();
        }

        /// <summary>A press on the named object: its scripts' OnMouseDown, then a frame.</summary>
        public static void Hit(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null) LogError("nothing named " + name + " to press on");
            else Call(go, "OnMouseDown", new object[0]);
            Frame();
        }

        /// <summary>Sends a message to the named object, as the page calling into the player does.</summary>
        public static void Send(string objectName, string message, object value)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null) LogError("nothing named " + objectName + " to send " + message + " to");
            else if (value == null) go.SendMessage(message);
            else go.SendMessage(message, value);
        }

        /// <summary>One frame: Start, fixed step and physics (while time runs), Update, coroutines, Invoke, animation, OnGUI,
        /// then what was destroyed or loaded in it.</summary>
        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start", new object[0]);
            }
            // Exactly one fixed step runs per frame here, while Unity runs FixedUpdate zero or
            // more times a frame to keep pace with real time.
            if (Time.timeScale > 0)
            {
                Time.inFixedStep = true;
                foreach (MonoBehaviour b in Behaviours().ToList()) Call(b, "FixedUpdate", new object[0]);
                Physics();
                Time.inFixedStep = false;
            }
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList()) Call(b, "Update", new object[0]);
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.active) coroutines.Remove(c);
                else if (time >= c.wakeAt && frame > c.wakeFrame) Step(c);
            }
            foreach (var i in invokes.Where(i => i.at <= time).ToList())
            {
                invokes.Remove(i);
                if (i.target && i.target.gameObject.active) Call(i.target, i.method, new object[0]);
            }
            foreach (GameObject go in Live().ToList()) (go.animation)?.Advance(Time.deltaTime);
            drawn.Clear();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList()) Call(b, "OnGUI", new object[0]);
            lastDrawn = drawn.ToList();
            pressed = released = false;
            // Destroying a component here removes its whole object and children, while Unity's
            // Destroy on a component removes only that component.
            foreach (Object o in destroyQueue.ToList()) Remove(o as GameObject ?? ((Component)o).gameObject);
            destroyQueue.Clear();
            LoadPending();
        }

        /// <summary>The screen as text: the scene, what OnGUI drew in the last frame, the enabled GUI texts and textures of
        /// active objects, the enabled renderers in view and the sounds playing.</summary>
        public static string Screen()
        {
            List<string> lines = new List<string> { "scene: " + SceneName };
            lines.AddRange(lastDrawn);
            foreach (GameObject go in objects.Where(g => g.active))
            {
                foreach (Component c in go.components)
                {
                    if (c is GUIText t && t.enabled) lines.Add("text " + go.name + ": " + t.text);
                    else if (c is GUITexture g && g.enabled) lines.Add("texture " + go.name + " (" + g.texture + ") at " + g.pixelInset);
                    else if (c is Renderer r && r.enabled && go.transform.position.z > -50)
                        lines.Add("renderer " + go.name + " at " + go.transform.position + " scale " + go.transform.localScale + " turned " + go.transform.localEulerAngles);
                    else if (c is Animation n && n.playing != null) lines.Add("animating " + go.name + " (" + n.playingName + ")");
                    else if (c is Camera cam && cam.enabled)
                        lines.Add("camera " + go.name + " at " + go.transform.position + " facing " + go.transform.forward + " field of view " + cam.fieldOfView);
                    else if (c is AudioSource a && a.isPlaying) lines.Add("playing " + go.name + " (" + a.clip + ")");
                }
            }
            return string.Join(Environment.NewLine, lines);
        }

        public static void LogError(string message)
        {
            Errors.Add(message);
            Out.WriteLine("ERROR: " + message);
        }

        internal static IEnumerable<GameObject> Live() => Enumerable.Reverse(objects).Where(g => g.active);

        private static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken);

        /// <summary>Awake for the object's scripts that have not woken yet (objects wake when active).</summary>
        internal static void Wake(GameObject go)
        {
            if (building || !go.active) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake", new object[0]);
            }
        }

        private static void LoadPending()
        {
            if (pendingScene < 0) return;
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject go in objects.Where(g => !g.persistent).ToList()) Remove(go);
            building = true;
            scenes[index].build();
            building = false;
            SceneName = scenes[index].name;
            foreach (GameObject go in objects.ToList()) Wake(go);
        }

        private static void Remove(GameObject go)
        {
            if (go.transform.parent is not null) go.transform.parent.children.Remove(go.transform);
            foreach (Transform t in go.GetComponentsInChildren(typeof(Transform)))
            {
                objects.Remove(t.gameObject);
                t.gameObject.destroyed = true;
                t.gameObject.components.ForEach(c => c.destroyed = true);
            }
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            if (!methods.TryGetValue((type, name, args), out MethodInfo m))
            {
                MethodInfo[] all = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.Name == name).ToArray();
                m = all.FirstOrDefault(x => x.GetParameters().Length == args) ?? all.FirstOrDefault(x => x.GetParameters().Length == 0);
                methods[(type, name, args)] = m;
            }
            return m;
        }

        /// <summary>Calls the method on each script of the object, as a message; returns how many scripts had it.</summary>
        internal static int Call(GameObject go, string name, object[] args) =>
            go.components.OfType<MonoBehaviour>().ToList().Count(b => Call(b, name, args));

        internal static bool Call(MonoBehaviour b, string name, object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] values = ps.Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            try
            {
                if (m.Invoke(b, values) is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        private static object Convert(object value, Type type) =>
            value == null || type.IsInstanceOfType(value) || !(value is IConvertible) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

        internal static void Send(GameObject go, string name, object[] args)
        {
            if (Call(go, name, args) == 0) LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void LogException(Exception e) =>
            LogError(e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? string.Empty).Split('\n')[0].Trim());

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            c.wakeFrame = frame;
            c.wakeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
        }

        /// <summary>Velocity, gravity, forces and torque for each body awake, then triggers entered.</summary>
        private static void Physics()
        {
            // Here bodies only move and meet sphere triggers through OnTriggerEnter. Unity also
            // resolves collisions between solid colliders and sends exit and collision messages.
            const float dt = Time.step;
            List<Rigidbody> bodies = objects.Where(g => g.active).Select(g => g.rigidbody).Where(r => r != null).ToList();
            foreach (Rigidbody r in bodies.Where(r => !r.sleeping))
            {
                r.velocity += r.force * dt + (r.useGravity ? new Vector3(0, -9.81f, 0) * dt : Vector3.zero);
                r.angularVelocity += r.torque * dt;
                r.force = r.torque = Vector3.zero;
                r.transform.position += r.velocity * dt;
                if (!r.freezeRotation && r.angularVelocity.magnitude > 0)
                    r.transform.rotation = Quaternion.AngleAxis(r.angularVelocity.magnitude * dt * Mathf.Rad2Deg, r.angularVelocity) * r.transform.rotation;
            }
            List<Collider> triggers = objects.Where(g => g.active).Select(g => g.collider).Where(c => c != null && c.isTrigger).ToList();
            foreach (Rigidbody r in bodies.Where(r => r.detectCollisions && r.collider != null))
            {
                foreach (Collider t in triggers.Where(t => t.gameObject != r.gameObject))
                {
                    var pair = (r.collider, t);
                    bool inside = Vector3.Distance(r.transform.position, t.transform.position) < r.collider.radius + t.radius;
                    if (inside && touching.Add(pair))
                    {
                        Call(r.gameObject, "OnTriggerEnter", new object[] { t });
                        Call(t.gameObject, "OnTriggerEnter", new object[] { r.collider });
                    }
                    else if (!inside) touching.Remove(pair);
                }
            }
        }

        /// <summary>Clones the object with its children and components; fields are copied, and references into the
        /// original's hierarchy point at the clone's own parts. The clone wakes at once.</summary>
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                {
                    // Fields of any access are copied when they hold null, a string, an engine
                    // object, a value or an array, and other references such as lists keep the
                    // clone's own initial values. Unity's Instantiate copies serialized fields
                    // instead.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(pair.Key);
                        if (value is System.Array array)
                        {
                            System.Array copied = (System.Array)array.Clone();
                            for (int i = 0; i < copied.Length; i++) copied.SetValue(MapValue(copied.GetValue(i), map), i);
                            f.SetValue(pair.Value, copied);
                        }
                        else if (value == null || value is string || value is Object || f.FieldType.IsValueType) f.SetValue(pair.Value, MapValue(value, map));
                    }
                }
            }
            foreach (Transform t in copy.GetComponentsInChildren(typeof(Transform))) Wake(t.gameObject);
            return map[original];
        }

        private static object MapValue(object value, Dictionary<Object, Object> map) =>
            value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value;

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            bool wasBuilding = building;
            building = true;
            foreach (Component c in source.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
            building = wasBuilding;
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}

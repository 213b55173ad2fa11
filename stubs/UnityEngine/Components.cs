// A stand-in for the engine (UnityEngine): the built-in components and services the scripts use.
// Nothing is drawn or heard: each keeps the state that the host lists as the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public void Lerp(Material start, Material end, float t) => color = Color.Lerp(start.color, end.color, t);
    }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public static class RenderSettings
    {
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f);
    }

    public class ParticleEmitter : Behaviour
    {
        public bool emit = true;
        public float maxEnergy = 1;

        /// <summary>
        /// Emit does nothing in this stub, while Unity's emits that many particles.
        /// </summary>
        public void Emit(int count) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1, volume = 1;
        public bool loop;
        private float? startedAt;

        /// <summary>Until stopped, or until the clip's length has passed unless it loops.</summary>
        public bool isPlaying => startedAt != null && clip != null && (loop || Host.time - startedAt < clip.length);

        public void Play() => startedAt = Host.time;
        public void Stop() => startedAt = null;
        /// <summary>
        /// PlayOneShot plays nothing here and leaves isPlaying unchanged, while Unity plays the
        /// clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    /// <summary>Plain physics: integrated each fixed step by the host.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true, detectCollisions = true, freezeRotation;
        internal Vector3 force, torque;
        internal bool sleeping;

        public void Sleep()
        {
            sleeping = true;
            velocity = angularVelocity = Vector3.zero;
        }

        public void WakeUp() => sleeping = false;

        public void AddForce(float x, float y, float z)
        {
            force += new Vector3(x, y, z);
            sleeping = false;
        }

        public void AddTorque(float x, float y, float z)
        {
            torque += new Vector3(x, y, z);
            sleeping = false;
        }
    }

    /// <summary>A sphere of the given radius.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public enum WrapMode { Default, Once, Loop, PingPong }

    public enum PlayMode { StopSameLayer, StopAll }

    public class AnimationState
    {
        public WrapMode wrapMode;
        internal float length;
        internal (float time, string function)[] events;
    }

    /// <summary>Clips with a length and events; while a clip plays, each event calls its function on the object's scripts.</summary>
    public class Animation : Behaviour
    {
        internal readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        internal AnimationState playing;
        internal string playingName;
        internal float clipTime;

        public AnimationState this[string name] => clips[name];

        public void AddClip(string name, float length, params (float time, string function)[] events) =>
            clips[name] = new AnimationState { length = length, events = events };

        public bool Play(string name) => Play(name, PlayMode.StopSameLayer);

        public bool Play(string name, PlayMode mode)
        {
            if (!clips.TryGetValue(name, out playing))
            {
                Host.LogError("The animation state " + name + " could not be played because it couldn't be found!");
                return false;
            }
            playingName = name;
            clipTime = 0;
            return true;
        }

        internal void Advance(float dt)
        {
            if (playing == null || dt <= 0) return;
            AnimationState clip = playing;
            float from = clipTime;
            clipTime += dt;
            foreach (var e in clip.events.Where(e => e.time > from && e.time <= clipTime))
            {
                if (playing != clip || !owner.active) return;
                owner.SendMessage(e.function);
            }
            if (playing == clip && clipTime >= clip.length)
            {
                // PingPong here restarts the clip forward like Loop, while Unity plays it back and
                // forth.
                if (clip.wrapMode == WrapMode.Loop || clip.wrapMode == WrapMode.PingPong) clipTime -= clip.length;
                else playing = null;
            }
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        public Vector2 pixelOffset;
    }

    public class GUISkin : Object { }

    public class GUIStyle
    {
        /// <summary>
        /// Any style name gives a blank style here, while Unity looks the name up in the current
        /// skin.
        /// </summary>
        public static implicit operator GUIStyle(string name) => new GUIStyle();
    }

    /// <summary>Immediate-mode GUI: what is drawn each frame is kept as the screen; a button is true when the mouse is released inside it.</summary>
    public static class GUI
    {
        public static GUISkin skin;

        public static bool Button(Rect position, string text) => Button(position, text, null);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Host.drawn.Add("button \"" + text + "\" at " + position);
            return Host.released && position.Contains(Host.mouse);
        }

        public static string TextArea(Rect position, string text, int maxLength)
        {
            Host.drawn.Add("text area at " + position + ": " + text);
            // The text comes back unchanged and maxLength is ignored, while Unity returns the
            // edited text.
            return text;
        }
    }

    public static class Time
    {
        public const float step = 0.02f;
        internal static bool inFixedStep;
        public static float timeScale = 1;

        /// <summary>
        /// Every frame lasts 0.02 s times timeScale here, while Unity's deltaTime is the real time
        /// of the last frame.
        /// </summary>
        public static float deltaTime => inFixedStep ? step : step * timeScale;
    }

    /// <summary>The mouse: positions are pixels from the bottom-left of a 640x480 screen.</summary>
    public static class Input
    {
        /// <summary>
        /// The button name is ignored and stands for the mouse here, while Unity reads the named
        /// button.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => Host.pressed;
        public static bool GetButtonUp(string buttonName) => Host.released;
        public static Vector3 mousePosition => new Vector3(Host.mouse.x, Host.ScreenHeight - Host.mouse.y, 0);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Out.WriteLine(message);
    }

    /// <summary>The page that hosts the player: calls to it are printed.</summary>
    public static class Application
    {
        public static void LoadLevel(string name) => Host.pendingScene = Host.scenes.FindIndex(s => s.name == name);
        public static void LoadLevel(int index) => Host.pendingScene = index;

        public static void ExternalCall(string functionName, params object[] args) =>
            Host.Out.WriteLine("page: " + functionName + "(" + string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");

        public static void ExternalEval(string script) => Host.Out.WriteLine("page eval: " + script);
    }

    /// <summary>Kept in memory, and in a plain text file (one "key=value" a line) when the host names one.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static string file;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        private static void Set(string key, object value)
        {
            values[key] = value;
            if (file != null) System.IO.File.WriteAllLines(file, values.Select(p => (p.Value is int ? "int " : "string ") + p.Key + "=" + p.Value));
        }

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!System.IO.File.Exists(path)) return;
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                string[] kind = line.Split(' ', 2), pair = kind[1].Split('=', 2);
                values[pair[0]] = kind[0] == "int" ? int.Parse(pair[1], CultureInfo.InvariantCulture) : pair[1];
            }
        }
    }
}

// A plain stand-in for the Unity engine, not a rebuild of it: only the members that the scripts in
// src/ and the start in example/ call, so that the scripts run from a console program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This conversion only tests for null. Unity's also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name);
            // The copies are new components with default field values. Unity's Instantiate copies
            // the original's field values.
            foreach (var c in original.components) copy.Add((Component)Activator.CreateInstance(c.GetType()));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            SceneManagement.SceneManager.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string typeName) => components.FirstOrDefault(c => c.GetType().Name == typeName);
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) =>
            SceneManagement.SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            // Every later step here waits exactly one Frame, whatever the routine yields. Unity
            // honours yields such as WaitForSeconds.
            if (routine.MoveNext()) coroutines.Add(routine);
        }

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        internal static void StopAll(List<GameObject> scene)
        {
            coroutines.Clear();
            foreach (var b in scene.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.started)) b.Send("OnDestroy");
        }

        /// <summary>One frame of the engine: Start where not yet started, Update, then a step of each coroutine.</summary>
        public static void Frame()
        {
            var running = SceneManagement.SceneManager.activeComponents.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var b in running.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (var b in running) b.Send("Update");
            foreach (var routine in coroutines.ToList())
                if (!routine.MoveNext()) coroutines.Remove(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        /// <summary>
        /// With no parents, localRotation is the same as rotation here. In Unity it is relative to
        /// the parent.
        /// </summary>
        public Quaternion localRotation { get => rotation; set => rotation = value; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
    }

    public enum StereoTargetEyeMask { None }

    public class Camera : Behaviour
    {
        public StereoTargetEyeMask stereoTargetEye;

        public static Camera[] allCameras =>
            SceneManagement.SceneManager.activeComponents.OfType<Camera>().Where(c => c.enabled).ToArray();
    }

    public class Rigidbody : Component
    {
        public Vector3 force;

        /// <summary>
        /// The force is only summed into a field and moves nothing. In Unity it acts on the body in
        /// the physics step.
        /// </summary>
        public void AddForce(Vector3 f) => force = new Vector3(force.x + f.x, force.y + f.y, force.z + f.z);
    }

    public class AudioSource : Component
    {
        public bool mute;
    }

    public static class Application
    {
        public static bool quitting;

        /// <summary>
        /// This only sets a flag that Main checks. Unity's Quit ends the player.
        /// </summary>
        public static void Quit() => quitting = true;
    }

    /// <summary>The saved preferences: key=value lines in PlayerPrefs.txt in the working directory.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> Saved() => File.Exists("PlayerPrefs.txt")
            ? File.ReadAllLines("PlayerPrefs.txt").Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Saved().ContainsKey(key);
        public static int GetInt(string key) => Saved().TryGetValue(key, out var v) ? int.Parse(v) : 0;
    }

    /// <summary>
    /// This stub is empty, unlike Unity's Random, which has members such as Range.
    /// </summary>
    public static class Random { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The build settings: each scene's name and the code that builds it.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>The running scene's objects, in the order made, and its name.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string sceneName = "";
        internal static IEnumerable<Component> activeComponents => objects.Where(o => o.activeSelf).SelectMany(o => o.components);

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Console.Error.WriteLine($"Scene '{name}' couldn't be loaded: it is not in the build settings.");
                return;
            }
            MonoBehaviour.StopAll(objects);
            objects.Clear();
            sceneName = name;
            // The new scene is built at once. Unity's LoadScene completes in the next frame.
            build();
        }
    }
}

namespace UnityEngine.XR
{
    public enum XRNode { Head }

    public static class XRSettings
    {
        static bool on;
        public static string loadedDeviceName { get; private set; } = "";
        public static bool enabled { get => on; set => on = value && loadedDeviceName != ""; }

        public static void LoadDeviceByName(string name)
        {
            loadedDeviceName = name;
            enabled = on;
        }
    }

    public static class InputTracking
    {
        /// <summary>The head orientation that the phone reports; forward is where the last recentre left it.</summary>
        public static Quaternion phoneRotation = Quaternion.identity;
        internal static Quaternion forward = Quaternion.identity;

        /// <summary>
        /// The node argument is ignored here. Unity returns the rotation of the node asked for.
        /// </summary>
        public static Quaternion GetLocalRotation(XRNode node) => Quaternion.Inverse(forward) * phoneRotation;
    }
}

// Stand-in for the Unity engine: the engine's part (scene, frames, contacts, time, input) that calls the game's scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        /// <summary>The running scene's live objects.</summary>
        public static List<GameObject> objects = new List<GameObject>();

        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float until)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();

        /// <summary>Puts the object into the running scene; Awake runs on its behaviours.</summary>
        public static void Add(GameObject obj)
        {
            objects.Add(obj);
            Send(obj, "Awake");
        }

        /// <summary>One frame: Start, FixedUpdate, physics, Update, then the coroutines whose wait is over.</summary>
        public static void Step()
        {
            Time.time += FrameTime;
            foreach (var behaviour in Behaviours()) if (started.Add(behaviour)) Call(behaviour, "Start");
            foreach (var behaviour in Behaviours()) Call(behaviour, "FixedUpdate");
            foreach (var body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
                body.position += body.velocity * FrameTime;
            foreach (var behaviour in Behaviours()) Call(behaviour, "Update");
            foreach (var wait in waiting.ToList().Where(w => Time.time >= w.until))
            {
                waiting.Remove(wait);
                if (objects.Contains(wait.owner.gameObject)) Run(wait.owner, wait.routine);
            }
        }

        /// <summary>Two trigger colliders met: each object's behaviours get OnTriggerEnter with the other's Collider.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Send(a, "OnTriggerEnter", b.GetComponent<Collider>());
            Send(b, "OnTriggerEnter", a.GetComponent<Collider>());
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => objects.Contains(b.gameObject));

        static void Send(GameObject obj, string message, params object[] args)
        {
            foreach (var behaviour in obj.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, message, args);
        }

        static void Call(MonoBehaviour behaviour, string message, params object[] args) =>
            behaviour.GetType().GetMethod(message, Object.Members)?.Invoke(behaviour, args);
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> held = new HashSet<string>();

        /// <summary>
        /// An axis never set gives 0 here, whereas Unity throws for an axis missing from its input
        /// settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void SetButton(string buttonName, bool isHeld)
        {
            if (isHeld) held.Add(buttonName); else held.Remove(buttonName);
        }
    }

    public static class Application
    {
        public static bool quitRequested;

        /// <summary>
        /// Only sets a flag, whereas Unity closes the running player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;

        /// <summary>
        /// Only records the name, and the scene's objects stay, unlike Unity, which unloads them
        /// and loads the named scene.
        /// </summary>
        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}

// A stand-in for the Unity engine, written for this project's scripts: the player loop that the
// host (the example, the tests) drives, and the static services the scripts read. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>Host side: plays one scene frame by frame, as the Unity player would.</summary>
    public static class Player
    {
        internal record Call(MonoBehaviour target, string method, float due, float rate);

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>A new scene: forgets every object, invoke, key and label; time back to 0.</summary>
        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            Input.keys.Clear();
            GUI.labels.Clear();
            Time.time = Time.deltaTime = 0;
            Application.isPlaying = true;
            Camera.current = null;
        }

        /// <summary>Plays frames until that much time has passed or the application quits.</summary>
        public static void Play(float seconds, float deltaTime)
        {
            int frames = (int)Math.Round(seconds / deltaTime);
            for (int i = 0; i < frames && Application.isPlaying; i++) Frame(deltaTime);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in Live())
                if (!b.started) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in Live())
                if (b.live && b.started) Send(b, "Update");
            foreach (Call call in invokes.ToList())
            {
                if (call.target.destroyed) { invokes.Remove(call); continue; }
                if (Time.time < call.due) continue;
                invokes.Remove(call);
                if (call.rate >= 0) invokes.Add(call with { due = call.due + call.rate });
                Send(call.target, call.method);
            }
            foreach (Camera camera in objects.SelectMany(o => o.components).OfType<Camera>().ToList())
            {
                if (!camera.enabled || !camera.gameObject.activeInHierarchy) continue;
                Camera.current = camera;
                // Unity sends OnWillRenderObject only when the object is visible to that camera;
                // this stub sends it, for every enabled camera, to each live behaviour whose
                // object has a Renderer.
                foreach (MonoBehaviour b in Live())
                    if (b.live && b.GetComponent<Renderer>() != null) Send(b, "OnWillRenderObject");
            }
            Camera.current = null;
            GUI.labels.Clear();
            // Unity may call OnGUI several times a frame, once per GUI event; here it runs once
            // per frame, after GUI.labels is cleared.
            foreach (MonoBehaviour b in Live())
                if (b.live) Send(b, "OnGUI");
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Input.keys.Clear();
        }

        static List<MonoBehaviour> Live() =>
            objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.live).ToList();

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b && b.live) { b.live = false; Send(b, "OnDisable"); }
                return;
            }
            var go = (GameObject)o;
            go.activeSelf = false;
            Refresh(go);
            go.transform.Attach(null);
            Forget(go);
        }

        static void Forget(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) Forget(child.gameObject);
        }

        /// <summary>
        /// Brings each behaviour under go to its state: Awake and OnEnable when it first becomes
        /// active, then OnEnable / OnDisable each time its activeInHierarchy turns.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                bool should = !b.destroyed && b.enabled && go.activeInHierarchy;
                if (should == b.live) continue;
                b.live = should;
                if (should && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
                Send(b, should ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        /// <summary>Calls a message by name, private methods included, if the script has it.</summary>
        internal static void Send(MonoBehaviour target, string name)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = method;
            }
            // The return value is dropped, so a Start written as an IEnumerator never runs its
            // body here, whereas Unity runs it as a coroutine.
            try { method?.Invoke(target, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>Host side: the key reads as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key) => keys.Add(key);

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; } = true;

        /// <summary>
        /// Unity shuts the player down; this stub only logs and sets isPlaying to false, which
        /// makes Player.Play stop, and the process goes on.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit: the player quits");
            isPlaying = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>max excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);

        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * (generator.Next() / (float)(int.MaxValue - 1));

        public static float value => Range(0f, 1f);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditModeAttribute : Attribute { }
}

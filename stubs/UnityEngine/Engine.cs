// A plain stand-in for the Unity engine, not the engine: the frame loop, scene loading, time, input,
// random numbers, saved preferences and logging, as the game's scripts and the example host call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's handle on the stand-in: it loads a scene and plays frames.
    public static class Engine
    {
        internal class Invoke { public MonoBehaviour owner; public string method; public double next; public float rate; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public double until; public int frame; }

        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Invoke> invokes = new List<Invoke>();
        internal static List<Routine> coroutines = new List<Routine>();
        internal static double now;
        static int frame;
        internal static string pending;
        internal static AsyncOperation loading;

        // Everything of the old scene goes, and the builder registered under the name makes the new one.
        public static void Load(string name)
        {
            if (!SceneManager.builders.TryGetValue(name, out var build))
            {
                Debug.LogError("No scene " + name);
                return;
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            loading = null;
            SceneManager.loadedScene = name;
            build();
        }

        // One frame of 0.02 s of scaled time; input the host gives runs in it, after its time is set.
        public static void Frame(Action input = null)
        {
            frame++;
            Time.deltaTime = 0.02f * Time.timeScale;
            now += Time.deltaTime;
            input?.Invoke();
            foreach (var b in Behaviours())
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            if (Time.deltaTime > 0) Physics.Step();
            foreach (var b in Behaviours())
                if (b.started && Live(b)) Call(b, "Update");
            if (Time.timeScale > 0)
                foreach (var i in invokes.ToArray())
                    if (now >= i.next - 1e-9 && i.owner.gameObject.components.Contains(i.owner))
                    {
                        i.next += i.rate;
                        Call(i.owner, i.method);
                    }
            foreach (var r in coroutines.ToArray())
            {
                if (!coroutines.Contains(r) || r.frame == frame) continue;
                if (!r.owner.gameObject.activeInHierarchy) coroutines.Remove(r);
                else if (r.routine.Current is AsyncOperation a ? a.isDone : (r.routine.Current is WaitForSecondsRealtime ? frame * 0.02 : now) >= r.until - 1e-9) Resume(r);
            }
            Input.wasHeld = Input.mouseHeld;
            if (loading != null)
            {
                // Done a frame after it reaches 0.9, and loaded the frame after that.
                if (loading.isDone) pending = loading.scene;
                if (loading.progress >= 0.9f) loading.isDone = true;
                loading.progress = Math.Min(0.9f, loading.progress + 0.1f);
            }
            if (pending != null)
            {
                var name = pending;
                pending = null;
                Load(name);
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b);

        // Calls a method of the script by name, private or public, when it has one.
        internal static void Call(MonoBehaviour b, string method, params object[] args)
        {
            try
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void Resume(Routine r)
        {
            if (!r.routine.MoveNext())
            {
                coroutines.Remove(r);
                return;
            }
            r.frame = frame;
            r.until = r.routine.Current is WaitForSeconds w ? now + w.seconds : r.routine.Current is WaitForSecondsRealtime t ? frame * 0.02 + t.seconds : 0;
        }
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Counts unscaled time, so it runs on while the game is frozen.
    public class WaitForSecondsRealtime
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress;
        public bool isDone;
    }

    public static class Application
    {
        public static bool quitRequested;
        public static void LoadLevel(string name) => Engine.pending = name;
        public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { scene = name };
        /// <summary>
        /// Only sets a flag that the host can read, unlike Unity, where Quit closes the running
        /// player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    // Prefabs: templates outside the scene that the host registers by name.
    public static class Resources
    {
        static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static void Register(GameObject template)
        {
            Engine.objects.Remove(template);
            prefabs[template.name] = template;
        }

        public static T Load<T>(string path) where T : Object => prefabs.TryGetValue(path, out var p) ? p as T : null;
    }

    public static class Debug
    {
        /// <summary>
        /// Log and LogError both write the bare message to standard error in this stub, unlike
        /// Unity, which tells errors apart from plain messages in its console.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        // Both ends possible.
        public static float Range(float min, float max) => min + random.Next(0x1000001) / (float)0x1000000 * (max - min);
        // The upper end excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // Kept in a file in the working directory, so best scores survive between runs.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, float> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>();

        public static float GetFloat(string key) => Read().TryGetValue(key, out var v) ? v : 0;

        public static void SetFloat(string key, float value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }

        public static void DeleteAll() => File.Delete(file);
    }

    /// <summary>
    /// Only two keys exist in this stub, unlike Unity's KeyCode, which lists the whole keyboard and
    /// the mouse and joystick buttons.
    /// </summary>
    public enum KeyCode { LeftArrow, RightArrow }

    // Set by the host.
    public static class Input
    {
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool mouseHeld;
        internal static bool wasHeld;
        public static Vector3 mousePosition;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// The button number is ignored here, so every button reads the one held-mouse flag, unlike
        /// Unity, which tracks each button on its own.
        /// </summary>
        public static bool GetMouseButton(int button) => mouseHeld;
        public static bool GetMouseButtonDown(int button) => mouseHeld && !wasHeld;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, unlike Unity, where these give the size of the actual
        /// window or display.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static string loadedScene;
    }
}

// Stand-in for the Unity engine, which is not on these machines: only the types and members that the
// scripts use, and in Player the engine's part (scenes, frames, messages, Invoke, coroutines, keys).
// Nothing is drawn: each component's ToString shows its state. Sprites are named blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public class SerializeFieldAttribute : Attribute { }

    public class Sprite
    {
        public string name;
        /// <summary>
        /// Unity's Sprite has no public constructor and is made with Sprite.Create. Here a sprite
        /// is just a name.
        /// </summary>
        public Sprite(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public class AudioClip { }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            Player.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here. Unity also sends OnEnable or OnDisable and affects child
        /// objects.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity forbids new on a MonoBehaviour and calls Awake on adding a component to an
            // active object. This stub calls no Awake.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Finds hidden objects too, as a name in the editor's hierarchy does.
        public static GameObject Find(string name) => Player.objects.Find(o => o.name == name);

        public override string ToString() =>
            name + (activeSelf ? "" : " (hidden)") + (components.Count > 0 ? ": " + string.Join(", ", components) : "");
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public override string ToString() => GetType().Name;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public override string ToString() => base.ToString() + (enabled ? "" : " disabled");
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Player.invokes.Add((this, methodName, Time.time + time));

        public void StartCoroutine(IEnumerator routine)
        {
            // The yielded value is ignored: the routine advances one step every frame, while Unity
            // waits on a yielded WaitForSeconds and the like. This stub returns nothing, unlike
            // Unity, which returns a Coroutine.
            if (routine.MoveNext())
                Player.coroutines.Add(routine);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public override string ToString() => base.ToString() + (isPlaying ? " playing" : " paused");
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> values = new();

        public float GetFloat(string name) => values.TryGetValue(name, out var value) ? value : 0;

        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            float now = GetFloat(name);
            values[name] = dampTime == 0 ? value : now + (value - now) * Math.Min(deltaTime / dampTime, 1);
        }

        public override string ToString() =>
            base.ToString() + string.Concat(values.Select(v => $" {v.Key}={v.Value:0.###}"));
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values stay only in memory for the process, while Unity's PlayerPrefs are saved to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Player.keys.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class AsyncOperation
    {
        public float progress;
        internal int scene, frames;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static AsyncOperation LoadLevelAsync(string name) =>
            Player.loading = new AsyncOperation { scene = Player.scenes.FindIndex(s => s.name == name) };
    }

    /// <summary>The engine's part: the build's scenes and the frame loop.</summary>
    public static class Player
    {
        public static readonly List<(string name, Action build)> scenes = new();
        public static readonly List<GameObject> objects = new();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new();
        internal static readonly List<IEnumerator> coroutines = new();
        internal static readonly HashSet<KeyCode> keys = new();
        internal static AsyncOperation loading;

        public static void LoadLevel(int index)
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            loading = null;
            Application.loadedLevel = index;
            scenes[index].build();
        }

        public static void Press(KeyCode key) => keys.Add(key);

        public static void Frame()
        {
            // Each frame is a fixed 0.02 s scaled by timeScale, unlike Unity's measured frame
            // time. FixedUpdate runs once per frame rather than on its own timestep.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started && s.enabled && s.gameObject.activeSelf).ToList())
            {
                script.started = true;
                Send(script, "Start");
            }
            if (Time.timeScale != 0)
                Send(scripts, "FixedUpdate");
            Send(scripts, "Update");
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                Send(invoke.target, invoke.method);
            }
            foreach (var routine in coroutines.ToList())
                if (!routine.MoveNext())
                    coroutines.Remove(routine);
            keys.Clear();
            if (loading != null && ++loading.frames > 10)
                LoadLevel(loading.scene);
            else if (loading != null)
                loading.progress = Math.Min(loading.frames * 0.1f, 0.9f);
        }

        static void Send(List<MonoBehaviour> scripts, string message)
        {
            foreach (var script in scripts)
                if (script.started && script.enabled && script.gameObject.activeSelf)
                    Send(script, message);
        }

        static void Send(MonoBehaviour script, string message) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(script, null);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public override string ToString() => $"{base.ToString()}{(sprite != null ? " " + sprite : "")} fill {fillAmount:0.##}";
    }

    public class Button : Behaviour { }
}

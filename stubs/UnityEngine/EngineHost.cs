// Stand-in for the game engine: the host's part, which the real engine does and the scripts never call.
// It keeps the one scene, runs frames (Start, Update, coroutines, Invokes), resets everything
// between runs, and fills the object fields that a saved scene would fill.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator steps; public int frame; }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float scaledTime;
        static int frame;

        /// <summary>Runs one frame of the given real seconds: pending Starts, Updates, coroutines, then due Invokes.</summary>
        public static void Frame(float realSeconds = 0.02f)
        {
            frame++;
            Time.realtimeSinceStartup += realSeconds;
            Time.deltaTime = realSeconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            foreach (var mb in Running().Where(mb => !mb.started).ToList())
                if (Runs(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in Running().Where(mb => mb.started).ToList())
                if (Runs(mb)) Call(mb, "Update");
            foreach (var r in routines.Where(r => r.frame < frame).ToList())
                if (routines.Contains(r)) Step(r);
            foreach (var due in invokes.Where(i => i.due <= scaledTime).ToList())
                if (invokes.Remove(due) && due.owner) Call(due.owner, due.method);
        }

        /// <summary>Runs frames of the given step until the given real seconds have passed.</summary>
        public static void Run(float realSeconds, float step = 0.02f)
        {
            for (float t = 0; t < realSeconds - 1e-4f; t += step) Frame(step);
        }

        /// <summary>How many objects with this tag are active in the scene.</summary>
        public static int Active(string tag) => scene.Count(go => go.tag == tag && go.activeInHierarchy);

        /// <summary>Empties the scene and resets time, prefs, input and settings.</summary>
        public static void Reset()
        {
            foreach (var go in scene.ToList()) go.destroyed = true;
            scene.Clear();
            routines.Clear();
            invokes.Clear();
            scaledTime = 0;
            Time.realtimeSinceStartup = Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.values.Clear();
            Input.touches = new Touch[0];
            QualitySettings.level = 0;
            RenderSettings.ambientIntensity = 1;
            RenderSettings.ambientLight = new Color();
            Application.Reset();
            SystemInfo.systemMemorySize = SystemInfo.Machine;
            AudioListener.volume = 1;
            Random.rng = new System.Random(1);
        }

        /// <summary>
        /// Fills the public object fields left unset, as a saved scene would: a fresh GameObject, a fresh
        /// object holding a component of the field's type (its own fields filled in turn), a fresh asset,
        /// an empty array or an empty string.
        /// </summary>
        static void Fill(Component component, int depth)
        {
            foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) != null || field.IsInitOnly) continue;
                Type t = field.FieldType;
                object value = null;
                if (t == typeof(string)) value = "";
                else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (t == typeof(GameObject)) value = new GameObject(field.Name);
                else if (typeof(Component).IsAssignableFrom(t) && depth > 0) value = Build(t, field.Name, depth - 1);
                else if (typeof(Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t)) value = Activator.CreateInstance(t);
                if (value != null) field.SetValue(component, value);
            }
        }

        /// <summary>Makes an object holding a T, lets the caller set it up while the object is off, fills the rest, then turns it on.</summary>
        public static T Build<T>(string name, Action<T> setup = null) where T : Component =>
            (T)Build(typeof(T), name, 3, c => setup?.Invoke((T)c));

        static Component Build(Type type, string name, int depth, Action<Component> setup = null)
        {
            var go = new GameObject(name);
            if (type == typeof(Transform)) return go.transform;
            go.SetActive(false);
            var c = go.AddComponent(type);
            setup?.Invoke(c);
            Fill(c, depth);
            go.SetActive(true);
            return c;
        }

        static IEnumerable<MonoBehaviour> Running() =>
            scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.enabled && mb.awoken);

        static bool Runs(MonoBehaviour mb) => mb && mb.enabled && mb.gameObject.activeInHierarchy;

        internal static void Start(MonoBehaviour owner, IEnumerator steps, string name)
        {
            var r = new Routine { owner = owner, name = name, steps = steps, frame = frame };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            r.frame = frame;
            if (!r.steps.MoveNext()) routines.Remove(r);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        /// <summary>An object that turns on wakes its scripts and its active children's; one that turns off disables them and stops their routines.</summary>
        internal static void Activate(GameObject go, bool on)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (on) Wake(mb);
                else
                {
                    if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
                    routines.RemoveAll(r => r.owner == mb);
                }
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Activate(child.gameObject, on);
        }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            scene.Remove(go);
            invokes.RemoveAll(i => i.owner.gameObject == go);
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
        }

        /// <summary>Calls a method by name, public or private, passing the value where it takes one.</summary>
        internal static object Call(MonoBehaviour mb, string method, object value = null)
        {
            for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null)
                    return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
            }
            return null;
        }
    }
}

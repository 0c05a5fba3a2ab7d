// Stand-in for the game engine: time, saved prefs, settings, the application, input and the ground.
// Members marked "host" are the stand-in's own, for the host to set or read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Simulated: the host's frames advance it, never the clock.</summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float realtimeSinceStartup { get; internal set; }
    }

    /// <summary>Kept in memory; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class QualitySettings
    {
        internal static int level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class RenderSettings
    {
        public static float ambientIntensity { get; set; } = 1;
        public static Color ambientLight { get; set; }
    }

    /// <summary>Scenes are not written: LoadLevel only records the index; OpenURL and Quit record what was asked.</summary>
    public static class Application
    {
        public static int targetFrameRate { get; set; }
        public static int loadedLevel { get; private set; }
        public static void LoadLevel(int index) => loadedLevel = index;
        public static void OpenURL(string url) => openedURL = url;
        public static void Quit() => quitAsked = true;
        /// <summary>host</summary>
        public static string openedURL { get; private set; }
        /// <summary>host</summary>
        public static bool quitAsked { get; private set; }

        internal static void Reset()
        {
            targetFrameRate = loadedLevel = 0;
            openedURL = null;
            quitAsked = false;
        }
    }

    public static class SystemInfo
    {
        internal static readonly int Machine = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        /// <summary>The machine's memory in MB; the host may set another.</summary>
        public static int systemMemorySize { get; set; } = Machine;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>Set by the host, as the device would report them this frame.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    /// <summary>The only thing to hit is the ground, a flat plane at y = 0.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            Vector3 d = ray.direction * (1 / ray.direction.magnitude);
            if (ray.origin.y < 0 || d.y >= 0 || ray.origin.y / -d.y > maxDistance) return false;
            hit.point = ray.origin + d * (ray.origin.y / -d.y);
            return true;
        }
    }
}

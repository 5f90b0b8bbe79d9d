// Stand-in for the Unity engine's value types, time, input, saved settings, application and audio:
// only the members that src/ calls, plus what the host sets (keys pressed, the settings file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0)
                return target;
            float f = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) { return Math.Max(0f, Math.Min(1f, value)); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>Real seconds a frame; the host runs 60 frames a second.</summary>
        public static float unscaledDeltaTime = 1 / 60f;
        /// <summary>Scaled seconds since the start.</summary>
        public static float time;
        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Keys that went down or up on this frame; the host fills them, the frame clears them.</summary>
        public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    /// <summary>Saved settings, kept in a file that Save writes and the next start loads.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        /// <summary>The host's part: reads the file, or starts empty when there is none.</summary>
        public static void Load(string file)
        {
            path = file;
            values.Clear();
            if (!File.Exists(file))
                return;
            foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')))
                values[line[0]] = line[1] == "int" ? (object)int.Parse(line[2]) : float.Parse(line[2], CultureInfo.InvariantCulture);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }

        public static void Save()
        {
            File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "float") + "\t"
                + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host ends the run.</summary>
        public static bool quitting;
        public static void Quit() { quitting = true; }
        /// <summary>The system's browser is a host of its own: the link is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public class AudioClip : Object { }
    public class Material : Object { }

    public class AudioSource : Component
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
    }
}

// Stand-in for the services the engine's host gives a game: time, input, logging, random
// numbers, saved preferences, resources, sound (printed as lines) and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled = true;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        internal static void Press(KeyCode key) => pressed.Add(key);

        internal static void BeginFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        internal static void Clear()
        {
            pressed.Clear();
            down.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());

        public static void LogWarning(object message) => Engine.Print("Warning: " + message);

        public static void LogError(object message)
        {
            Engine.CountError();
            Engine.Print("Error: " + message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Application
    {
        /// <summary>The host would open the address; here it is printed.</summary>
        public static void OpenURL(string url) => Engine.Print("Open URL: " + url);

        /// <summary>Ends the player loop.</summary>
        public static void Quit()
        {
            Engine.Print("Application quits");
            Engine.Quit();
        }
    }

    /// <summary>
    /// Kept in a small file, one "key=value" a line, whose path the PLAYERPREFS_FILE setting
    /// gives (playerprefs.txt in the working folder without it); read at start.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        static PlayerPrefs() => Load();

        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(Path)) return;
            foreach (string[] pair in File.ReadAllLines(Path).Select(l => l.Split('=')).Where(p => p.Length == 2))
                values[pair[0]] = int.Parse(pair[1]);
        }

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save() => File.WriteAllLines(Path, values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Resources
    {
        /// <summary>There is no art here: a blank placeholder named by the path.</summary>
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public class AudioClip : Object { }

    /// <summary>A device: what plays is printed as a line.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        string Sound => clip != null ? clip.name : gameObject.name;

        public void Play()
        {
            isPlaying = true;
            Engine.Print("Sound plays: " + Sound);
        }

        public void Stop()
        {
            if (!isPlaying) return;
            isPlaying = false;
            Engine.Print("Sound stops: " + Sound);
        }

        public void PlayOneShot(AudioClip sound)
        {
            if (sound == null) Debug.LogWarning("PlayOneShot was called with a null AudioClip");
            else Engine.Print("Sound: " + sound.name);
        }
    }
}

// Stand-in for the Unity engine (not Unity's code): PlayerPrefs in memory, Application, Debug,
// Handheld, AudioListener and Social. Links opened, vibrations and Debug.Log go to the console.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteKey(string key) => prefs.Remove(key);
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        /// <summary>The folder that UNITY_PERSISTENT_DATA_PATH names, else one under the user's local application data; created when missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing, unlike Unity, which shows the ray as a line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Vibrate");
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Social
    {
        sealed class SignedOut : ILocalUser { public bool authenticated => false; }

        static readonly ILocalUser nobody = new SignedOut();

        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active?.localUser ?? nobody;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { ILocalUser localUser { get; } }
    public interface ILocalUser { bool authenticated { get; } }
    public interface IScore { int rank { get; } }
}

// Stand-in for the Unity engine, not Unity itself: screen, time, input, audio, saved preferences,
// scene loading, links and web requests as the scripts call them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>A frame is 1/60 s of real time.</summary>
        public static float deltaTime => timeScale / 60;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    /// <summary>Both set by the host through PlayerLoop.</summary>
    public static class Input
    {
        public static Vector3 acceleration { get; internal set; }
        public static bool GetKey(KeyCode key) => PlayerLoop.key == key;
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, written on each change.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            values ??= File.Exists(file)
                ? File.ReadAllLines(file).ToDictionary(l => l.Substring(0, l.LastIndexOf(' ')), l => l.Substring(l.LastIndexOf(' ') + 1))
                : new Dictionary<string, string>();
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue("int " + key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static float GetFloat(string key) => Values().TryGetValue("float " + key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static void SetInt(string key, int value) => Set("int " + key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set("float " + key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Values().Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            Values()[key] = value;
            Save();
        }

        static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + " " + p.Value));
    }

    public static class Application
    {
        /// <summary>At the end of the frame every object goes and the named scene is built; static fields stay.</summary>
        public static void LoadLevel(string name) => PlayerLoop.pendingScene = name;

        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
            PlayerLoop.urls.Add(url);
        }

        public static void Quit() => PlayerLoop.quit = true;
    }

    /// <summary>
    /// A real GET, finished before the constructor returns. Where WWW_REDIRECT holds a base address
    /// (http://127.0.0.1:8080), the request goes there instead of to its own host, path kept.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        public string error;

        public WWW(string url)
        {
            string redirect = Environment.GetEnvironmentVariable("WWW_REDIRECT");
            if (!string.IsNullOrEmpty(redirect))
                url = redirect.TrimEnd('/') + new Uri(url).PathAndQuery;
            try
            {
                http.GetAsync(url).GetAwaiter().GetResult().EnsureSuccessStatusCode();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }
}

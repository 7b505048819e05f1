// Stand-in for the game engine's services (UnityEngine): immediate-mode GUI, input, levels,
// PlayerPrefs saved to a file, WWW over real HTTP and WaitForSeconds for coroutines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(), Quaternion.identity, new Vector3(1f, 1f, 1f));
        public static GUISkin skin;

        public static void Label(Rect position, string text) => Engine.Draw("Label", position, text);
        public static void Box(Rect position, string text) => Engine.Draw("Box", position, text);

        /// <summary>True when the frame's tap falls inside the rect scaled by the matrix; the tap is then used up.</summary>
        public static bool Button(Rect position, string text)
        {
            Engine.Draw("Button", position, text);
            if (Engine.tap == null) return false;
            // Only the matrix's translation and scale map the rect onto the screen, while Unity
            // applies the full GUI matrix, rotation included.
            Rect screen = new Rect(
                position.x * matrix.scale.x + matrix.translation.x, position.y * matrix.scale.y + matrix.translation.y,
                position.width * matrix.scale.x, position.height * matrix.scale.y);
            if (!screen.Contains(Engine.tap.Value)) return false;
            Engine.tap = null;
            return true;
        }
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.loadedLevel;

        /// <summary>The level is loaded at the start of the next frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;

        public static void Quit() => Engine.quitting = true;
    }

    /// <summary>Values in memory; Save writes them to the file named by PLAYERPREFS_FILE, read on first use.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Each value kind has its own dictionary, so one key can hold an int, a float and a string
        /// at once here, whereas in Unity setting a key replaces whatever type it held.
        /// </summary>
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        static Store Values
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            Values.floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Values.strings.TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetInt(string key, int value) => Values.ints[key] = value;
        public static void SetFloat(string key, float value) => Values.floats[key] = value;
        public static void SetString(string key, string value) => Values.strings[key] = value;

        public static bool HasKey(string key) =>
            Values.ints.ContainsKey(key) || Values.floats.ContainsKey(key) || Values.strings.ContainsKey(key);

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
    }

    /// <summary>A real HTTP GET, done when made.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string text { get; }
        public string error { get; }

        /// <summary>
        /// The constructor blocks until the response or the ten-second timeout, unlike Unity's WWW,
        /// which downloads in the background and is waited on by yielding it or checking isDone.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                using HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is UriFormatException || e is InvalidOperationException)
            {
                text = string.Empty;
                error = e.Message;
            }
        }

        /// <summary>Escapes for a URL; a space becomes '+'.</summary>
        public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

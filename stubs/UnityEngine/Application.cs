// Stand-in for the Unity engine (UnityEngine): application, input, time, PlayerPrefs, resources,
// assets, sound and logging. No sound device: a played sound is logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Answers the game's engine queries from properties the host sets and from fixed values, and
    /// reads input from the host's pointer and key state.
    /// </summary>
    public enum RuntimePlatform { WindowsEditor, OSXPlayer, IPhonePlayer, Android }
    public enum SystemLanguage { English, Korean }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
    public enum KeyCode { Escape, I, Y }

    public static class Application
    {
        static readonly string programFolder = AppContext.BaseDirectory.TrimEnd('/', '\\');

        /// <summary>Set by the host; the game as played in the editor unless told otherwise.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
        public static bool isEditor
        {
            get { return platform == RuntimePlatform.WindowsEditor; }
        }
        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }
        public static string dataPath { get; set; } = programFolder;
        public static string persistentDataPath { get; set; } = Path.Combine(programFolder, "persistent");
        public static SystemLanguage systemLanguage
        {
            // Only Korean or English: any other UI language reads as English, where Unity reports
            // many more languages.
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English; }
        }
        public static NetworkReachability internetReachability
        {
            // Always reachable by local network, whatever the real connection, unlike Unity, which
            // reports the device's state.
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        /// <summary>True once the game called Quit; the host ends when it sees it.</summary>
        public static bool hasQuit { get; internal set; }

        public static void Quit()
        {
            hasQuit = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }

        /// <summary>The load happens one second of game time later.</summary>
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Host.RequestLoad(levelName);
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step, the host's frame time, where Unity gives the measured time of the last
        /// frame.
        /// </summary>
        public static float deltaTime { get { return Host.FrameTime; } }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Host.pointerPosition; } }

        /// <summary>On a mobile platform the held pointer is touch 0.</summary>
        public static int touchCount { get { return Host.pointerHeld && Application.isMobilePlatform ? 1 : 0; } }

        public static bool GetButton(string buttonName)
        {
            return buttonName == "Fire1" && Host.pointerHeld;
        }

        public static bool GetButtonUp(string buttonName)
        {
            return buttonName == "Fire1" && Host.pointerHeldBefore && !Host.pointerHeld;
        }

        public static Touch GetTouch(int index)
        {
            // The index is ignored: every touch is the host's pointer.
            return new Touch { position = Host.pointerPosition };
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    /// <summary>Kept in a file in persistentDataPath, written on each Set.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static string folder;
        static Store store;

        static Store Current()
        {
            if (folder != Application.persistentDataPath)
            {
                folder = Application.persistentDataPath;
                string file = Path.Combine(folder, "PlayerPrefs.json");
                store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
            }
            return store;
        }

        static void Save()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "PlayerPrefs.json"), JsonSerializer.Serialize(store));
        }

        public static int GetInt(string key)
        {
            return Current().ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Current().ints[key] = value;
            Save();
        }

        public static string GetString(string key)
        {
            return Current().strings.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Current().strings[key] = value;
            Save();
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.txt beside the built program.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            // Any type but TextAsset gives null, while Unity loads other asset types too.
            if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
            return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = path };
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>The speaker's stand-in: logs the clip when the source is enabled.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled) Debug.Log("play " + clip.name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class GUI
    {
        public static void Box(Rect position, string text)
        {
        }
    }
}

// Stand-in of the Unity engine, written for BBQ Dad from the scripts' calls (not Unity's code):
// time, input, chance, the log, saved settings, the screen and the platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        // the length of this frame in seconds
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static bool mouseDown;

        // true in the frame of a click
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // max excluded
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log(message.ToString());
        }
    }

    // The player's saved settings: PlayerPrefs.json beside the program. A key that was never saved reads 0.
    public static class PlayerPrefs
    {
        static Dictionary<string, float> saved;

        public static float GetFloat(string key)
        {
            if (saved == null)
            {
                saved = new Dictionary<string, float>();
                string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
                if (File.Exists(file))
                    foreach (JsonProperty setting in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
                        saved[setting.Name] = setting.Value.GetSingle();
            }
            return saved.TryGetValue(key, out float value) ? value : 0;
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        IPhonePlayer,
        Android,
        LinuxPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        // no mail client or browser here: the URL is printed
        public static void OpenURL(string url)
        {
            Engine.Log("[open url] " + url);
        }
    }
}

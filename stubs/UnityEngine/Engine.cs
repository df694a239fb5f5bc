// Stand-in for the Unity engine (not Unity's code): time, cursor, prefs, log, screen, quality,
// rendering, audio and animator, kept plain: each component keeps its state and shows it in
// ToString, and nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    // Kept in memory; Save writes the file that the host named, which is read at start. Ints,
    // floats and strings are kept apart, so one key can hold one of each.
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        internal static void Load(string path)
        {
            file = path;
            values = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public static void Save()
        {
            if (file == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }

        public static void SetInt(string key, int value) => values["i:" + key] = value.ToString();
        public static void SetFloat(string key, float value) => values["f:" + key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => values["s:" + key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue("i:" + key, out string v) ? int.Parse(v) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue("f:" + key, out string v) ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue("s:" + key, out string v) ? v : defaultValue;
        public static void DeleteKey(string key)
        {
            foreach (string kind in new[] { "i:", "f:", "s:" }) values.Remove(kind + key);
        }
        public static void DeleteAll() => values.Clear();
        public static string Describe() => "PlayerPrefs: " + string.Join(", ", values.Select(p => p.Key + " = " + p.Value));
    }

    // Unity's log: to standard error.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        internal static void LogException(Exception e, Component context) =>
            Console.Error.WriteLine($"{e.GetType().Name}: {e.Message} ({context.GetType().Name} on {context.gameObject.name})\n{e.StackTrace}");
    }

    public static class Application
    {
        // Saves the prefs and tells the host to stop.
        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.quit = true;
        }
    }

    public struct Resolution
    {
        public int width, height;
        public override string ToString() => width + " x " + height;
    }

    // A stand-in display with a few resolutions.
    public static class Screen
    {
        public static Resolution[] resolutions =
        {
            new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 }, new Resolution { width = 2560, height = 1440 }
        };
        public static Resolution currentResolution = resolutions[1];
        public static bool fullScreen = true;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int level;
        public static void SetQualityLevel(int index) => level = index;
    }

    public class Material : Object
    {
        public override string ToString() => name;
    }

    public class Sprite : Object
    {
        public override string ToString() => name;
    }

    public class AudioClip : Object
    {
        public override string ToString() => name;
    }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
        public override string ToString() => $"{GetType().Name}: material {material}, {(enabled ? "shown" : "hidden")}";
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public override string ToString() => $"AudioSource: {clip} {(isPlaying ? "playing" : "stopped")}{(loop ? ", loop" : "")}";
    }

    // Keeps the state it was told to play and its parameters; a trigger stays set once set.
    public class Animator : Behaviour
    {
        public string state = "";
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers = new List<string>();
        public void Play(string stateName) => state = stateName;
        public void SetBool(string parameter, bool value) => bools[parameter] = value;
        public bool GetBool(string parameter) => bools.TryGetValue(parameter, out bool v) && v;
        public void SetTrigger(string parameter) => triggers.Add(parameter);
        public override string ToString() =>
            $"Animator: state {state}; on: {string.Join(", ", bools.Where(p => p.Value).Select(p => p.Key))}; triggers: {string.Join(", ", triggers)}";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int current;

        // At the end of the frame the old scene goes and the host's builder makes the new one.
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }
        public override string ToString() => "AudioMixer: " + string.Join(", ", values.Select(p => p.Key + " " + p.Value));
    }
}

namespace UnityEngine.Rendering
{
    public class VolumeComponent
    {
        public bool active = true;
    }

    public class VolumeProfile
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();
        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            component = components.OfType<T>().FirstOrDefault();
            return component != null;
        }
    }

    public class Volume : Behaviour
    {
        public VolumeProfile profile = new VolumeProfile();
        public override string ToString() => "Volume: " + string.Join(", ", profile.components.Select(c => c.GetType().Name + (c.active ? " on" : " off")));
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class DepthOfField : VolumeComponent { }
}

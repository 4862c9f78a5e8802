// Stand-in for the Unity engine (UnityEngine): logging, the data folder, PlayerPrefs,
// JsonUtility, camera, audio, particles, collisions and the platform's social screens. Nothing is
// drawn or heard: what would be is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder named by PERSISTENT_DATA_PATH, else one under the user's home; made when
        /// missing.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "game-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opening " + url);
        }

        /// <summary>
        /// There is no renderer, so the screenshot is a blank 1x1 PNG.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg=="));
        }
    }

    /// <summary>
    /// Float settings kept in PlayerPrefs.json in the data folder, so they last across runs.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, float> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, float> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, float>>(File.ReadAllText(FilePath)) : new Dictionary<string, float>();
                return values;
            }
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Values.TryGetValue(key, out float value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        internal static void ClearCache()
        {
            values = null;
        }
    }

    /// <summary>
    /// Public fields to and from JSON; malformed text throws ArgumentException, as in Unity.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The enabled camera on an active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return Host.Objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// A silent placeholder clip that has only its name.
    /// </summary>
    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1;

        public float pitch { get; set; } = 1;

        public void Play()
        {
            Console.WriteLine("Music: " + clip?.name + " (volume " + Format.Number(volume) + ")");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("Sound: " + clip?.name + " (volume " + Format.Number(volume * volumeScale) + ", pitch " + Format.Number(pitch) + ")");
        }
    }

    /// <summary>
    /// The platform's sign-in service is not here: its screens only say that they open.
    /// </summary>
    public static class Social
    {
        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Social: the platform's leaderboard screen opens");
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Social: the platform's achievements screen opens");
        }
    }
}

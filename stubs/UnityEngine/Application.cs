// Stand-in for the Unity engine (UnityEngine): scene loading, links, quitting, the movie player,
// resources from the program's folder and PlayerPrefs kept in a file there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum SystemLanguage { Chinese, English, Unknown }
    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

    public class AsyncOperation
    {
    }

    public class WaitForEndOfFrame
    {
    }

    public class Coroutine
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Application
    {
        // The scene's objects go at the end of the frame and the host builds the named scene.
        public static void LoadLevel(string name)
        {
            EngineLoop.LoadLevel(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            EngineLoop.LoadLevel(name);
            return new AsyncOperation();
        }

        // No browser here: prints the address.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            EngineLoop.quitRequested = true;
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Only English and Chinese are told apart, taken from the UI culture, and any
                // other language gives Unknown, where Unity names many more languages.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "zh": return SystemLanguage.Chinese;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    public static class Handheld
    {
        // No video player here: prints the movie's name and mode.
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            Console.WriteLine("PlayFullScreenMovie " + path + " " + controlMode + " " + scalingMode);
        }
    }

    public static class Resources
    {
        // The file under Resources/ in the program's folder whose name less its last extension is path.
        public static Object Load(string path)
        {
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(root))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string relative = Path.GetRelativePath(root, file).Replace('\\', '/');
                if (relative.Substring(0, relative.Length - Path.GetExtension(relative).Length) == path)
                {
                    // Every match comes back as a TextAsset holding the file's text, where Unity
                    // loads each file as its own asset type, such as a texture.
                    TextAsset asset = new TextAsset();
                    asset.name = Path.GetFileNameWithoutExtension(file);
                    asset.text = File.ReadAllText(file);
                    return asset;
                }
            }
            return null;
        }
    }

    // Kept in a file in the program's folder, so progress lasts from run to run.
    public static class PlayerPrefs
    {
        static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Dictionary<string, JsonElement> s_Values;

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return s_Values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            // The whole file is rewritten on every set, where Unity writes PlayerPrefs on Save or
            // on quitting.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            JsonElement value;
            return Values.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.Number ? value.GetInt32() : 0;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static string GetString(string key)
        {
            JsonElement value;
            return Values.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.String ? value.GetString() : "";
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.WriteAllText(FilePath, "{}");
        }
    }
}

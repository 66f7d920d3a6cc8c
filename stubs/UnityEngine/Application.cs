// Stand-in for Unity's Debug, Application, Resources, TextAsset, SceneManager, Screen, QualitySettings, Cursor,
// SystemInfo and PlayerPrefs. The device side (a window, a display, Android) is plain data here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            // Warnings and errors become prefixed lines on standard output rather than separate
            // log types as in Unity.
            Log("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Log("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Log("Exception: " + exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace);
        }
    }

    public enum SystemLanguage
    {
        English = 10,
        Unknown = 42
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static string persistentDataPath
        {
            get
            {
                // The folder comes from GAME_DATA or ./save and is created on each read; Unity's
                // path is fixed per product and platform.
                string path = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA") ?? "save");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static bool isEditor
        {
            // These are fixed answers: never the editor and always English, where Unity reports
            // where it runs and the device's language.
            get { return false; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        public static string loadedLevelName
        {
            get { return Runtime.sceneName; }
        }

        // Behaviours hear OnApplicationQuit before the player quits.
        public static void Quit()
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                Runtime.SendMessage(b, "OnApplicationQuit");
            }
            Debug.Log("[application] quit");
            EngineHost.quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // This only logs the address; Unity hands it to the system to open.
            Debug.Log("[url] " + url);
        }

        public static void LoadLevel(string name)
        {
            Runtime.pendingScene = name;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return "device-" + Environment.MachineName.ToLowerInvariant(); }
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset(string text)
        {
            data = System.Text.Encoding.UTF8.GetBytes(text);
        }

        internal TextAsset(byte[] bytes)
        {
            data = bytes;
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(data); }
        }

        public byte[] bytes
        {
            get { return data; }
        }
    }

    // What the host registered under a path, else a file under Resources/ (any extension) as a TextAsset; art
    // asked for by type that does not exist is a blank placeholder named after the asset.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            Object asset;
            if (!assets.TryGetValue(path, out asset))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                if (file != null)
                {
                    asset = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
                }
                else if (type == typeof(AudioClip))
                {
                    asset = AudioClip.Create(Path.GetFileName(path), 44100, 1, 44100, false);
                }
                else if (type == typeof(Sprite) || type == typeof(Material))
                {
                    asset = (Object)Activator.CreateInstance(type, true);
                    asset.name = Path.GetFileName(path);
                }
                else
                {
                    return null;
                }
                assets[path] = asset;
            }
            // A prefab asked for by one of its root's components gives that component.
            if (asset is GameObject prefab && typeof(Component).IsAssignableFrom(type))
            {
                return prefab.GetComponent(type);
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        static readonly Resolution[] modes =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 }
        };

        public static int width = 1920;
        public static int height = 1080;
        public static bool fullScreen = true;

        public static Resolution[] resolutions
        {
            get { return (Resolution[])modes.Clone(); }
        }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height }; }
        }

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        // The project's quality levels.
        static readonly string[] levels = { "Normal", "Best" };
        public static int vSyncCount = 1;

        public static string[] names
        {
            get { return (string[])levels.Clone(); }
        }

        // Nothing is rendered here, so the level changes nothing.
        public static void SetQualityLevel(int index)
        {
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class PlayerPrefs
    {
        public static void DeleteAll()
        {
            // This only removes PlayerPrefs.txt under the data path, and File.Delete does nothing
            // when that file is missing.
            File.Delete(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
        }
    }

    public enum DeviceOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        FaceUp,
        FaceDown
    }

    // Android's Java bridge exists only on an Android device; elsewhere it answers nothing and its classes throw.
    public struct jvalue
    {
    }

    public static class AndroidJNI
    {
        public static IntPtr FindClass(string name)
        {
            return IntPtr.Zero;
        }

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            return IntPtr.Zero;
        }

        public static string CallStringMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            return null;
        }
    }

    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature)
        {
            return IntPtr.Zero;
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className)
        {
            throw new Exception("AndroidJavaObject is only supported on Android");
        }

        public T GetStatic<T>(string fieldName)
        {
            return default(T);
        }

        public IntPtr GetRawObject()
        {
            return IntPtr.Zero;
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            op.scene = Runtime.sceneOrder[sceneBuildIndex];
            Runtime.loadingScenes.Add(op);
            return op;
        }
    }
}

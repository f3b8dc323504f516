// Stand-in for the rest of UnityEngine that the game calls: Time, Input, Debug, PlayerPrefs, Resources, Screen,
// QualitySettings, Cursor, Application, Renderer, Material, Texture2D, Graphics, Sprite, Animator,
// WaitForSeconds, the inspector attributes and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.PlayerLoop;

namespace UnityEngine
{
    public static class Time
    {
        internal static double exactTime;

        public static float timeScale { get; set; } = 1f;
        public static float time => (float)exactTime;
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime => 0.02f;

        internal static void Advance()
        {
            // Every frame lasts 0.02 seconds, scaled, unlike Unity, where deltaTime follows the
            // real time between frames.
            deltaTime = 0.02f * timeScale;
            exactTime += deltaTime;
        }

        internal static void Reset()
        {
            exactTime = 0;
            deltaTime = 0;
            timeScale = 1f;
        }
    }

    public enum KeyCode { A, D, K, P, Q, S, W, Z, Escape, LeftControl, RightControl, LeftAlt, UpArrow, DownArrow, LeftArrow, RightArrow }

    // The host says which keys are down.
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static void Hold(KeyCode key)
        {
            if (held.Add(key)) pressed.Add(key);
        }

        public static void Release(KeyCode key) => held.Remove(key);

        // A key that went down since the last frame is down in this one.
        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static float GetAxisRaw(string axisName)
        {
            // Any axis name other than Horizontal is read as the vertical keys here, unlike Unity,
            // which throws for an axis that is not set up.
            bool horizontal = axisName == "Horizontal";
            float value = 0;
            if (GetKey(horizontal ? KeyCode.RightArrow : KeyCode.UpArrow) || GetKey(horizontal ? KeyCode.D : KeyCode.W)) value += 1;
            if (GetKey(horizontal ? KeyCode.LeftArrow : KeyCode.DownArrow) || GetKey(horizontal ? KeyCode.A : KeyCode.S)) value -= 1;
            return value;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
    }

    // Kept in a plain text file, written at each Set, read at first use.
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
            }
            return values;
        }

        static void Set(string key, string value)
        {
            Values()[key] = value;
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(path, lines);
        }

        static string Get(string key) => Values().TryGetValue(key, out string value) ? value : null;

        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static void SetString(string key, string value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static string GetString(string key) => Get(key) ?? "";
        public static float GetFloat(string key) => float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f;
        public static int GetInt(string key) => int.TryParse(Get(key), out int v) ? v : 0;
    }

    public static class Resources
    {
        // The Sprite or Texture2D named after path, when the output's Resources folder has a file for it.
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0) return null;
            Object asset = null;
            // Only Sprite and Texture2D are made; any other type gives null even when the file
            // exists, unlike Unity, which loads any asset type.
            if (typeof(T) == typeof(Sprite)) asset = new Sprite();
            if (typeof(T) == typeof(Texture2D))
            {
                // a PNG's header holds its width and height
                byte[] png = File.ReadAllBytes(files[0]);
                int Read(int at) => png.Length >= at + 4 ? png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3] : 1;
                asset = new Texture2D(Read(16), Read(20));
            }
            if (asset != null) asset.name = Path.GetFileName(path);
            return (T)asset;
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    // The host gives the display.
    public static class Screen
    {
        /// <summary>
        /// Empty until the host fills it, unlike Unity, which lists the display's supported modes.
        /// </summary>
        public static Resolution[] resolutions = new Resolution[0];
        public static Resolution currentResolution;
        public static bool fullScreen = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        static int level;

        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible = true;
        public static Texture2D texture;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }

    public static class Application
    {
        // The host's loop ends.
        public static void Quit() => GameLoop.quit = true;
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Vector3 max => center + size / 2;
        public Vector3 min => center - size / 2;
    }

    public class Renderer : Component
    {
        Material sharedMaterial;
        [NonSerialized] bool ownMaterial;

        // As in Unity, the renderer gets its own copy of a material it shares.
        public Material material
        {
            get
            {
                if (!ownMaterial && sharedMaterial != null) sharedMaterial = new Material(sharedMaterial);
                ownMaterial = true;
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                ownMaterial = false;
            }
        }

        // A unit cube at the object, scaled.
        public Bounds bounds => new Bounds { center = transform.position, size = transform.lossyScale };
    }

    public class Material : Object
    {
        public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

        public Material(string name) { this.name = name; }

        public Material(Material source)
        {
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
            offsets = new Dictionary<string, Vector2>(source.offsets);
            scales = new Dictionary<string, Vector2>(source.scales);
        }

        public void SetTexture(string name, Texture value) => textures[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Color32[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        /// <summary>
        /// Coordinates outside the texture throw or read another row here, unlike Unity, which
        /// clamps or wraps them by the texture's wrap mode.
        /// </summary>
        public Color32 GetPixel(int x, int y) => pixels[y * width + x];
    }

    public static class Graphics
    {
        // Copies a region of pixels.
        public static void CopyTexture(Texture src, int srcElement, int srcMip, int srcX, int srcY, int srcWidth, int srcHeight,
            Texture dst, int dstElement, int dstMip, int dstX, int dstY)
        {
            // The element and mip arguments are ignored, and both textures must be Texture2D.
            var from = (Texture2D)src;
            var to = (Texture2D)dst;
            for (int y = 0; y < srcHeight; y++)
            {
                for (int x = 0; x < srcWidth; x++)
                {
                    to.pixels[(dstY + y) * to.width + dstX + x] = from.pixels[(srcY + y) * from.width + srcX + x];
                }
            }
        }
    }

    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        public string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped here, unlike Unity's RangeAttribute, which keeps them in public
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the end of the frame.
        public static void LoadScene(string sceneName) => GameLoop.LoadScene(sceneName);
    }
}

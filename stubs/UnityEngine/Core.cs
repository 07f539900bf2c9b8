// Stand-in for the Unity engine (not rebuilt): application, time, input, saved values, maths, audio,
// physics and a renderer that draws nothing, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying => true;
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;

        public static void Quit() => Engine.HasQuit = true;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);

        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode? released;
        internal static float wheel;

        public static bool GetKeyUp(KeyCode key) => released == key;

        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? wheel : 0;
    }

    /// <summary>
    /// Saved values, kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static string GetString(string key) => strings.TryGetValue(key, out var v) ? v : "";

        public static void SetString(string key, string value) => strings[key] = value;

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);

        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);

        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);

        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? new Vector3(x / magnitude, y / magnitude, z / magnitude) : this;

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip;
    }

    public class Camera : Behaviour { }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class Sprite : Object { }

    public class Shader : Object
    {
        public bool isSupported = true;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Material(Shader shader) { }

        public void SetTexture(string name, Texture value) => values[name] = value;

        public void SetFloat(string name, float value) => values[name] = value;

        public Texture GetTexture(string name) => values.TryGetValue(name, out var v) ? v as Texture : null;

        public float GetFloat(string name) => values.TryGetValue(name, out var v) ? (float)v : 0;
    }

    public static class Graphics
    {
        /// <summary>
        /// The material of the last blit, so that what it was given can be read back.
        /// </summary>
        public static Material lastMaterial { get; private set; }

        public static void Blit(Texture source, RenderTexture dest, Material mat) => lastMaterial = mat;
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects = true;
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    /// <summary>
    /// A sphere of the given radius around its object's position.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HideInInspector : Attribute { }
}

// Stand-in for the rest of the Unity engine's API that src/ calls (UnityEngine and UnityEngine.UI):
// clips, sound, camera, colliders, input, maths, scene loading and saved prefs. The host sets this
// frame's keys and touches and the build's scene list; nothing here draws or plays sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        string current;

        /// <summary>The default clip; IsPlaying("") reads it.</summary>
        public void Play() { current = ""; }
        public void Play(string animation) { current = animation; }
        public void CrossFade(string animation, float fadeLength) { current = animation; }
        public bool isPlaying => current != null;
        public bool IsPlaying(string name) => current == name;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        float endsAt = -1;
        public int timesPlayed;

        public void PlayOneShot(AudioClip clip)
        {
            timesPlayed++;
            endsAt = Time.time + clip.length;
        }

        public bool isPlaying => Time.time < endsAt;
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;
        public float fieldOfView = 60;
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public enum KeyCode { A, B, K, Escape }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        /// <summary>The host's side: input for the coming frame, cleared when it ends.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }
        public static void ReleaseKey(KeyCode key) { up.Add(key); }
        public static void AddTouch(Vector2 position, Vector2 deltaPosition)
        {
            touches.Add(new Touch { position = position, deltaPosition = deltaPosition });
        }

        internal static void Clear()
        {
            down.Clear();
            up.Clear();
            touches.Clear();
        }
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
    }

    public record struct Vector3(float x, float y, float z);

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public struct Ray { }

    public struct RaycastHit { }

    public static class Application
    {
        /// <summary>The build's scene list, given by the host; loadedLevel is an index into it.</summary>
        public static string[] scenesInBuild = new string[0];
        public static string loadedLevelName;
        public static int loadedLevel;
        /// <summary>Set by LoadLevel until the host has built the scene.</summary>
        public static bool isLoadingLevel;
        public static string openedURL;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            loadedLevel = Array.IndexOf(scenesInBuild, name);
            isLoadingLevel = true;
        }

        public static void OpenURL(string url) { openedURL = url; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Clamped to 0..1, as Unity does.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

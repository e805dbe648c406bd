// A stand-in for the Unity engine, not the engine: values, components, input, saved settings and
// attributes, only those the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        // t is clamped to [0, 1], as in the engine.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    // The speaker's stand-in: a sound played is printed by its clip's name.
    public class AudioSource : MonoBehaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"[son] {clip.name}");
    }

    public class Rigidbody : Component
    {
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class BoxCollider : Component
    {
        public Vector3 size = Vector3.one;
    }

    public class Collision { }

    public enum DepthTextureMode { None, Depth }

    public class Camera : Component
    {
        public DepthTextureMode depthTextureMode;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

    // The host fills the touches and keys of one frame; the frame clears them.
    public static class Input
    {
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    // Kept in memory, and in a file when the host names one, a line a key, so they last between
    // launches.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> valeurs = new Dictionary<string, string>();
        static string fichier;

        public static void Charger(string chemin)
        {
            fichier = chemin;
            valeurs.Clear();
            if (File.Exists(chemin))
                foreach (var l in File.ReadAllLines(chemin).Select(l => l.Split('\t', 2)).Where(l => l.Length == 2))
                    valeurs[l[0]] = l[1];
        }

        static void Ecrire(string key, string value)
        {
            if (key != null) valeurs[key] = value;
            if (fichier != null) File.WriteAllLines(fichier, valeurs.Select(v => v.Key + "\t" + v.Value));
        }

        public static bool HasKey(string key) => valeurs.ContainsKey(key);
        // A missing key gives the default, and a null default comes back empty, as in the engine.
        public static string GetString(string key, string defaultValue = "") => valeurs.TryGetValue(key, out var v) ? v : defaultValue ?? "";
        public static void SetString(string key, string value) => Ecrire(key, value);
        public static int GetInt(string key, int defaultValue = 0) => valeurs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Ecrire(key, value.ToString());

        public static void DeleteAll()
        {
            valeurs.Clear();
            Ecrire(null, null);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine($"[debug] {message}");
        public static void LogError(object message) => Console.WriteLine($"[erreur] {message}");
    }

    public static class Random
    {
        static readonly System.Random hasard = new System.Random();
        // The upper bound is excluded.
        public static int Range(int min, int max) => hasard.Next(min, max);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class ExecuteInEditMode : Attribute { }
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }
}

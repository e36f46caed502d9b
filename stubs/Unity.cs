// A plain stand-in for the Unity engine: the members Explorer calls, and what a host needs to drive
// them. Material keeps what is set on it; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Unity
{
}

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public void SendMessage(string methodName)
        {
            // A name with no matching method is skipped silently here, while Unity by default logs
            // an error when nothing receives the message.
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class Material
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetVector(string name, Vector4 value) { values[name] = value; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetInt(string name, int value) { values[name] = value; }
        public Vector4 GetVector(string name) { return (Vector4)values[name]; }
        public float GetFloat(string name) { return (float)values[name]; }
        public int GetInt(string name) { return (int)values[name]; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        /// <summary>
        /// t is not clamped to 0..1 here, unlike Unity.
        /// </summary>
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return a + new Vector2((b.x - a.x) * t, (b.y - a.y) * t); }
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        /// <summary>
        /// Unity clamps t to 0..1, and this stub does not.
        /// </summary>
        public static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;
    }

    public enum KeyCode { KeypadPlus, KeypadMinus, Q, E, A, D, W, S }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
    }
}

namespace UnityEngine.UI
{
    public class Text { public string text; }
    public class Slider { public float value; }
    public class Toggle { public bool isOn; }
    public class Dropdown { public Text captionText = new Text(); }
}

namespace TMPro
{
    public class TMP_Text { public string text; }
    public class TMP_InputField { public string text; }
    public class TMP_Dropdown { public TMP_Text captionText = new TMP_Text(); }
}

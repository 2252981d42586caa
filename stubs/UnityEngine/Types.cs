// Stand-in for Unity's value types and static services: vectors, colours, Time, Random, Mathf,
// Debug (the console), Application, AudioListener, WWW.EscapeURL and the coroutine yields.
using System;
using System.Net;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static float Clamp01(float f) { return Math.Max(0, Math.Min(1, f)); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
        /// <summary>The maximum is included.</summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>The scaled length of the frame: 0 while timeScale is 0.</summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception)
        {
            // Besides writing to the console, the exception is added to Host.exceptions, which
            // Play.Dispose asserts is empty after each test; Unity's Debug.LogException only logs
            // it.
            Host.exceptions.Add(exception);
            Console.WriteLine("Exception: " + exception);
        }
    }

    public static class Application
    {
        /// <summary>
        /// In this stub the URL is only logged through Debug.Log, whereas Unity opens it; the tests
        /// count these lines, such as "OpenURL: mailto:".
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class WWW
    {
        /// <summary>Escapes as a form does: a space becomes '+'.</summary>
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }
}

// Stand-in for the Unity engine, not Unity's code: plain values and services the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    public record struct Color32(byte r, byte g, byte b, byte a)
    {
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    /// <summary>Kept in a small file, read and written on each call, so values outlive the program.</summary>
    public static class PlayerPrefs
    {
        public static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, int> read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => read().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            var prefs = read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>Ends the host's frame loop.</summary>
        public static void Quit() => Engine.quit = true;
    }
}

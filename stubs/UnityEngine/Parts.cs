// Stand-in for the Unity engine: parts that hold state only (sound, animation, art, cameras,
// stored settings, time, input and the application), and WaitForSeconds for coroutines.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        float TanHalf => (float)Math.Tan(fieldOfView * Math.PI / 360);
        static float Aspect => (float)Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector3 pixel) => new Ray(transform.position, Transform.Rotate(transform.eulerAngles,
            new Vector3((pixel.x / Screen.width * 2 - 1) * TanHalf * Aspect, (pixel.y / Screen.height * 2 - 1) * TanHalf, 1)));

        // x and y from 0 to 1 across the view; z is the depth in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = Transform.Unrotate(transform.eulerAngles, position - transform.position);
            return new Vector3((p.x / (p.z * TanHalf * Aspect) + 1) / 2, (p.y / (p.z * TanHalf) + 1) / 2, p.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position) => new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    // Kept in memory for the run, as the device would keep them between scenes.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void Save() { }
        public static void DeleteAll() => ints.Clear();
    }

    // Recorded and printed; nothing reaches a network or ends the process.
    public static class Application
    {
        public static string openedURL;
        public static bool quitRequested;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("Open URL: " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("Quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

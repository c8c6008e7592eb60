// A plain stand-in for the Unity engine's services (input, time, screen, scenes, audio, microphone, webcam), not the engine.
using System.Collections;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { Space, C, X }

    /// <summary>The host holds the axes, the key down this frame and the cursor.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static string keyDown;
        public static Vector3 mousePosition;
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(string name) => keyDown == name;
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
    }

    public static class Time
    {
        public static readonly float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };
    }

    public enum UserAuthorization { WebCam, Microphone }

    public static class Application
    {
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
        public static void RequestUserAuthorization(UserAuthorization mode) { }
    }

    public class AudioClip
    {
        public float length;
        public int frequency;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public static class Microphone
    {
        // A silent clip of the asked length and frequency.
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) => new AudioClip { length = lengthSec, frequency = frequency };
    }

    public class Texture { }

    public class Material
    {
        public Texture mainTexture;
    }

    public struct WebCamDevice
    {
        public string name;
    }

    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices => new[] { new WebCamDevice { name = "Camera" } };
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A load takes effect at the end of the frame, through the host's builder for that build index.</summary>
    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        public static int loadedScene;
        internal static int? pending;
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}

// Stand-in for the Unity engine: the frame loop and scene loading that the start drives, and the
// engine's services as the scripts call them. No renderer and no sound device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Makes a scene's objects; the start sets it.</summary>
        public static Action<string> buildScene;

        /// <summary>
        /// One frame: Start once before the first Update of each active behaviour, then Update on
        /// every active one. A scene asked for loads at its end; then it returns true.
        /// </summary>
        public static bool Frame(KeyCode key = KeyCode.None)
        {
            Input.down = key;
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
                Send(behaviour, "Update");
            Input.down = KeyCode.None;
            if (SceneManager.pending == null)
                return false;
            GameObject.all.Clear();
            SceneManager.active = new Scene { name = SceneManager.pending };
            SceneManager.pending = null;
            buildScene(SceneManager.active.name);
            return true;
        }

        /// <summary>A mouse click on the object.</summary>
        public static void Click(GameObject clicked)
        {
            foreach (MonoBehaviour behaviour in clicked.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, "OnMouseDown");
        }

        static IEnumerable<MonoBehaviour> Live() =>
            GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList().Where(b => b.isActiveAndEnabled);

        static void Send(MonoBehaviour behaviour, string message) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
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

        /// <summary>Approximate, as the engine compares: closer than 1e-5.</summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return dx * dx + dy * dy + dz * dz < 1e-5f * 1e-5f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Space }

    public static class Input
    {
        internal static KeyCode down;
        /// <summary>True only in the frame in which the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => key == down;
    }

    public static class Application
    {
        /// <summary>A folder; the start may set it.</summary>
        public static string dataPath = Environment.CurrentDirectory;
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();

        /// <summary>No renderer: a blank 1×1 PNG at exactly that path.</summary>
        public static void CaptureScreenshot(string filename) => System.IO.File.WriteAllBytes(filename,
            Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR42mNgAAAAAgAB5Sfe/AAAAABJRU5ErkJggg=="));
    }

    /// <summary>A blank placeholder: no sound is shipped.</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>Music plays while the source is enabled and not paused.</summary>
    public class AudioSource : Behaviour
    {
        bool playing;
        public bool isPlaying => playing && enabled;
        public void Play() => playing = true;
        public void Pause() => playing = false;

        /// <summary>No sound device: a log line.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("sound " + clip.name + " at " + position);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active;
        internal static string pending;
        public static Scene GetActiveScene() => active;
        /// <summary>Takes effect at the end of the frame, as the engine loads it on the next one.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}

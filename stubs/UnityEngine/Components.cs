// Stand-in for Unity's built-in components and static services. Plain holders of what the scripts set:
// nothing is drawn, played or simulated. Input and Time are fed by Engine; Application.Quit sets a flag.
namespace UnityEngine
{
    public enum KeyCode { A, D, S, W, X, Z, Escape }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
        /// <summary>
        /// An unknown key name just gives false here, where Unity throws an ArgumentException.
        /// </summary>
        public static bool GetKeyDown(string name) { return Engine.key != null && Engine.key.ToString().ToLowerInvariant() == name; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Application
    {
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Physics2D
    {
        public static bool autoSimulation { get; set; } = true;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Camera : Behaviour
    {
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        // the screen maps onto the world one to one
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 force { get; private set; }
        /// <summary>
        /// Replaces the stored force instead of adding to it, and nothing moves, unlike Unity's
        /// Rigidbody2D.
        /// </summary>
        public void AddForce(Vector2 f) { force = f; }
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        public string lastTrigger { get; private set; }
        public void SetTrigger(string name) { lastTrigger = name; }
        public void SetBool(string name, bool value) { lastTrigger = name + "=" + value; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Overwrites clip, which Unity's PlayOneShot leaves unchanged.
        /// </summary>
        public void PlayOneShot(AudioClip c) { clip = c; isPlaying = true; }
    }
}

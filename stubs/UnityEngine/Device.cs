// Stand-in for the Unity engine (UnityEngine), which cannot be had here: time, input, screen,
// application and device services. The host sets the screen size and each frame's input; movies
// and sounds are not played, they are written to the engine log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Escape }

    public struct Touch
    {
        /// <summary>Screen pixels, y up.</summary>
        public Vector2 position;
    }

    /// <summary>This frame's input, set by the host before Engine.Frame() and cleared after it.</summary>
    public static class Input
    {
        static Vector2? click;
        static bool clickUsed;
        static float mouseX, mouseY;
        static KeyCode released;
        static readonly List<Touch> touches = new List<Touch>();

        /// <summary>A click of the left mouse button at this GUI point (pixels, y down).</summary>
        public static void SetClick(float x, float y) { click = new Vector2(x, y); }
        public static void SetMouseAxes(float x, float y) { mouseX = x; mouseY = y; }
        public static void SetKeyUp(KeyCode key) { released = key; }
        /// <summary>One touch held at this screen point (pixels, y up) during the frame.</summary>
        public static void AddTouch(Vector2 position) { touches.Add(new Touch { position = position }); }

        internal static void Clear()
        {
            click = null;
            clickUsed = false;
            mouseX = mouseY = 0;
            released = KeyCode.None;
            touches.Clear();
        }

        /// <summary>A GUI button takes the frame's click when it lands inside its screen rect.</summary>
        internal static bool TakeClick(Rect screenRect)
        {
            if (click == null || clickUsed || !screenRect.Contains(click.Value)) return false;
            clickUsed = true;
            return true;
        }

        public static float GetAxis(string axisName)
        {
            return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
        }

        /// <summary>"Fire1" is the left mouse button.</summary>
        public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && click != null; }

        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && released == key; }

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
        public static ScreenOrientation orientation;
        public static bool fullScreen;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>Rebuilds the level from the builder the host registered, at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.LoadLevel(index); }
    }

    public static class SystemInfo
    {
        public static int processorCount { get { return Engine.ProcessorCount ?? Environment.ProcessorCount; } }
    }

    public enum FullScreenMovieControlMode { CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { Fill }

    /// <summary>The device's movie player: movies are not shown here, their names go to the log.</summary>
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Engine.Log.Add("movie: " + path);
            return true;
        }

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            return PlayFullScreenMovie(path, bgColor, controlMode);
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds the clip plays (Unity reads it from the file; a placeholder is given it).</summary>
        public float length;
    }
    public class Font : Object { }
    public class GUISkin : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// Sounds are not played here: each one-shot writes its clip's name to the log, and a source
    /// destroyed before its clip's length has passed writes that the sound was cut off.
    /// </summary>
    public class AudioSource : Behaviour
    {
        double until;
        string playing;

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Log.Add("sound: " + (clip == null ? "(none)" : clip.name));
            if (clip != null && Engine.time + clip.length > until) { until = Engine.time + clip.length; playing = clip.name; }
        }

        internal void Stop() { if (until > Engine.time + 1e-6) Engine.Log.Add("sound cut off: " + playing); }

        /// <summary>As in Unity: a new object at the point plays the clip and goes when it has finished.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject o = new GameObject("One shot audio");
            o.transform.position = position;
            o.AddComponent<AudioSource>().PlayOneShot(clip);
            Engine.Destroy(o, clip.length);
        }
    }

    public class Light : Behaviour { }

    /// <summary>Particles are not rendered here; the emitter keeps its emit switch.</summary>
    public class ParticleEmitter : Component
    {
        public bool emit;
        public void Emit() { }
    }

    /// <summary>A flat image on the screen: viewport position times the screen, plus pixelInset, y up.</summary>
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }
}

// Stand-in for the Unity engine: time, input, cursor, scenes, sound, drawing and physics, with only
// the members that the game's scripts and the example program call. Sound plays nothing and drawing
// draws nothing: they only keep the state the scripts read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>();

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString().ToLower());
        }

        /// <summary>
        /// No key counts as held or pressed for the rest of this frame.
        /// </summary>
        public static void ResetInputAxes()
        {
            held.Clear();
            down.Clear();
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public static class Application
    {
        internal static int next = -1;

        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// The scene with this build index is loaded at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            next = index;
        }

        public static void LoadLevel(string name)
        {
            next = Engine.scenes.FindIndex(s => s.name == name);
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    /// <summary>
    /// A blank placeholder for a sound, with only its length.
    /// </summary>
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        float end;

        /// <summary>
        /// Playing lasts the clip's length in real time, whatever the time scale.
        /// </summary>
        public bool isPlaying { get { return Engine.realTime < end; } }

        public void Play()
        {
            end = Engine.realTime + clip.length;
        }

        public void Stop()
        {
            end = 0;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            end = Math.Max(end, Engine.realTime + clip.length);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);

        public override string ToString()
        {
            return color.ToString();
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    /// <summary>
    /// A blank placeholder for an image.
    /// </summary>
    public class Texture : Object
    {
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static Color color;

        /// <summary>
        /// Keeps the text, which Engine.label tells.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.label = text;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box turned with its object, then bounded along the world axes, as Unity's bounds are.
        /// </summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Quaternion r = transform.localRotation;
            Vector3 c = transform.position + r * center;
            Vector3 e = Abs(r * new Vector3(size.x / 2, 0, 0)) + Abs(r * new Vector3(0, size.y / 2, 0)) + Abs(r * new Vector3(0, 0, size.z / 2));
            min = c - e;
            max = c + e;
        }

        static Vector3 Abs(Vector3 v)
        {
            return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>
        /// Finds the nearest solid (not trigger) box the ray enters within maxDistance; a box the
        /// ray starts inside is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction * (1 / direction.magnitude);
            float nearest = maxDistance;
            foreach (BoxCollider box in Engine.Boxes().Where(b => !b.isTrigger))
            {
                box.Bounds(out Vector3 min, out Vector3 max);
                float enter = float.NegativeInfinity;
                float leave = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        // Parallel to this pair of faces: it misses unless it runs between them.
                        if (origin[i] < min[i] || origin[i] > max[i]) { enter = float.PositiveInfinity; }
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / d[i];
                    float t2 = (max[i] - origin[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter >= 0 && enter <= leave && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }
}

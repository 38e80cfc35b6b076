// Stand-in for the Unity engine's small types and services: vectors, time, random numbers,
// input, camera, 2D colliders and raycasts, resources, the application, and the plain holders
// (sprites, animators, audio) of what the game sets. Only what the game's scripts, the player
// and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>A whole number from min up to, not including, max (the two may come in either order).</summary>
        public static int Range(int min, int max)
        {
            return min < max ? random.Next(min, max) : max < min ? random.Next(max + 1, min + 1) : min;
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    /// <summary>The mouse is what the host's last touch set, for one frame.</summary>
    public static class Input
    {
        public static bool touching;
        public static Vector3 mousePosition;

        public static bool GetMouseButton(int button)
        {
            return touching && button == 0;
        }
    }

    public class Camera : Component
    {
        public static Camera main { get { return new Camera(); } }

        /// <summary>Screen and world are one here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    /// <summary>A box trigger of the given size around its object's position.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Holds(Vector2 point)
        {
            Vector3 p = transform.position;
            return Math.Abs(point.x - p.x) <= size.x / 2 && Math.Abs(point.y - p.y) <= size.y / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The first active collider whose box holds the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            foreach (Collider2D c in Engine.Colliders())
                if (c.Holds(origin))
                {
                    hit.collider = c;
                    break;
                }
            return hit;
        }
    }

    public static class Resources
    {
        /// <summary>The art is not here: a new blank object named by its path.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            T blank = new T();
            blank.name = path;
            if (blank is GameObject)
                Engine.Unlist((GameObject)(Object)blank);
            return blank;
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open url " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.QuitRequested = true;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        public Dictionary<string, int> values = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            values[name] = value;
        }

        internal override Component Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.values = new Dictionary<string, int>(values);
            return copy;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() { }
    }
}

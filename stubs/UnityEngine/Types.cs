// A plain stand-in for the Unity engine, not the engine: vectors and colours, and placeholders for
// sprites, sounds, animation, lines and the UI; they hold their values and draw or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).Length < 1e-5;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => 0;
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        float Length => (float)Math.Sqrt(x * x + y * y + z * z);
        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        internal Vector3 Inverse() => new Vector3(1 / x, 1 / y, 1 / z);
        internal Vector3 Abs() => new Vector3(Math.Abs(x), Math.Abs(y), Math.Abs(z));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            return d.Length <= maxDistanceDelta || d.Length == 0 ? target : current + d * (maxDistanceDelta / d.Length);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black => new Color { a = 1 };
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        AudioClip audioClip;
        public bool mute;
        public bool isPlaying { get; private set; }

        // Playing lasts until another clip is assigned.
        public AudioClip clip
        {
            get => audioClip;
            set
            {
                if (value != audioClip) isPlaying = false;
                audioClip = value;
            }
        }

        /// <summary>
        /// isPlaying stays true until another clip is assigned, since nothing is played. In Unity
        /// it turns false when a clip that does not loop reaches its end.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class LineRenderer : Component
    {
        public Vector3[] positions = new Vector3[0];
        public Color startColor, endColor;
        public float startWidth, endWidth;
        public void SetVertexCount(int count) => Array.Resize(ref positions, count);
        public void SetColors(Color start, Color end) => (startColor, endColor) = (start, end);
        public void SetWidth(float start, float end) => (startWidth, endWidth) = (start, end);
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(l => l());
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

// Stands in for Unity's engine: the value types that the scripts use.
using System;
using System.Globalization;

namespace UnityEngine {

    public struct Vector2 {
        /// <summary>
        /// This stub has only Distance and the conversion from Vector3. Unity's Vector2 also has
        /// arithmetic and equality operators, which are absent here.
        /// </summary>
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }

        public static float Distance(Vector2 a, Vector2 b) {
            return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    // Keeps the translation and scale of a TRS matrix: the scripts rotate by Quaternion.identity only.
    public struct Matrix4x4 {
        internal Vector3 translation, scale;

        public static Matrix4x4 identity { get { return TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1)); } }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
            return new Matrix4x4 { translation = pos, scale = s };
        }
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float xMin { get { return x; } }
        public float yMin { get { return y; } }

        public bool Contains(Vector2 point) {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black { get { return new Color(0, 0, 0, 1); } }
    }

    public static class Mathf {
        public static float Clamp01(float value) {
            return Math.Clamp(value, 0f, 1f);
        }
    }
}

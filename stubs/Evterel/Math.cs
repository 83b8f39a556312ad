// Stand-in for the Evterel.Math helper library (no registry serves it): the members its importers call.
using System;
using UnityEngine;

namespace Evterel.Math
{
    public static class MathConst
    {
        /// <summary>1970-01-01, the origin of Java's millisecond timestamps.</summary>
        public static readonly DateTime JavaDateTimeOrigin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
    }

    public static class VectorHelper
    {
        public static Vector2 V3ToV2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static Vector3 V2ToV3(Vector2 v, float z) { return new Vector3(v.x, v.y, z); }
        public static Vector2 ToVector2(this Vector3 v) { return V3ToV2(v); }
        public static Vector3 ToVector3(this Vector2 v, float z) { return V2ToV3(v, z); }
        public static Vector3 SetV3X(this Vector3 v, float x) { return new Vector3(x, v.y, v.z); }
        public static Vector3 SetV3Y(this Vector3 v, float y) { return new Vector3(v.x, y, v.z); }
        public static Vector3 SetV3Z(this Vector3 v, float z) { return new Vector3(v.x, v.y, z); }
        public static Vector3 AddV3X(this Vector3 v, float dx) { return new Vector3(v.x + dx, v.y, v.z); }

        /// <summary>Sets component 0 (x), 1 (y) or 2 (z).</summary>
        public static Vector3 SetV3Cpnt(this Vector3 v, int index, float value)
        {
            if (index == 0) { v.x = value; }
            else if (index == 1) { v.y = value; }
            else { v.z = value; }
            return v;
        }
    }

    public static class TransformHelper
    {
        /// <summary>Puts t under parent with an identity local transform.</summary>
        public static void ResetTransform(Transform t, Transform parent)
        {
            t.parent = parent;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }

        /// <summary>Sets the layer of t and all its children.</summary>
        public static void SetLayer(Transform t, int layer)
        {
            t.gameObject.layer = layer;
            for (int i = 0; i < t.childCount; i++)
            {
                SetLayer(t.GetChild(i), layer);
            }
        }
    }

    /// <summary>A pair of ints: a matrix cell (i, j) or a direction.</summary>
    public struct IntVector2
    {
        public int i;
        public int j;

        public IntVector2(int i, int j) { this.i = i; this.j = j; }

        public static readonly IntVector2 zero = new IntVector2(0, 0);
        public static readonly IntVector2 up = new IntVector2(0, 1);
        public static readonly IntVector2 right = new IntVector2(1, 0);

        public static IntVector2 operator -(IntVector2 v) { return new IntVector2(-v.i, -v.j); }
        public static bool operator ==(IntVector2 a, IntVector2 b) { return a.i == b.i && a.j == b.j; }
        public static bool operator !=(IntVector2 a, IntVector2 b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is IntVector2 && this == (IntVector2)obj; }
        public override int GetHashCode() { return i * 31 + j; }
    }
}

// A stand-in for Unity's Transform and vectors, in two dimensions: a position and a z angle.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A local position and z angle in degrees under an optional parent, whose turn carries the
    /// world position round it.
    /// </summary>
    public class Transform : Component
    {
        /// <summary>
        /// Setting this field keeps localPosition, so the object moves with its new parent, unlike
        /// Unity, whose parent setter keeps the world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        public Vector3 eulerAngles
        {
            // Summed without wrapping to 0-360, unlike Unity.
            get { return new Vector3(0, 0, (parent == null ? 0 : parent.eulerAngles.z) + localEulerAngles.z); }
        }

        public Vector3 position
        {
            get
            {
                if (parent == null)
                {
                    return localPosition;
                }
                double angle = parent.eulerAngles.z * Math.PI / 180;
                Vector3 origin = parent.position;
                return new Vector3(
                    origin.x + (float)(localPosition.x * Math.Cos(angle) - localPosition.y * Math.Sin(angle)),
                    origin.y + (float)(localPosition.x * Math.Sin(angle) + localPosition.y * Math.Cos(angle)),
                    origin.z + localPosition.z);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            localEulerAngles.z += eulers.z;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}

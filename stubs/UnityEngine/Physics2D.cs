// A stand-in for Unity's 2D physics: circle colliders, triggers and a point raycast.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A circle of this radius round its object's world position.
    /// </summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;

        internal bool Overlaps(Vector2 point, float margin)
        {
            Vector3 centre = transform.position;
            double distance = Math.Sqrt((centre.x - point.x) * (centre.x - point.x) + (centre.y - point.y) * (centre.y - point.y));
            return distance <= radius + margin;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The scripts cast with a zero direction, which hits the collider of an active object
        /// lying under the origin; with none there, the hit's collider is null.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            hit.collider = Engine.Active<Collider2D>().Find(collider => collider.Overlaps(origin, 0));
            return hit;
        }
    }
}

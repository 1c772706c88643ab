// Stand-in for UnityEngine.CharacterController and CollisionFlags (Unity engine): Move slides the
// transform along x, y and z in turn, stopping at the boxes of non-trigger colliders.
using System;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public class CharacterController : Collider
    {
        public float skinWidth = 0.08f;
        public float height = 2f;
        public float radius = 0.5f;

        public CollisionFlags collisionFlags { get; private set; }

        internal override Vector3 Size(Vector3 scale)
        {
            // The capsule is taken as a box 2·radius wide and max(height, 2·radius) tall, where
            // Unity collides with a true capsule.
            return Vector3.Scale(new Vector3(2f * radius, Math.Max(height, 2f * radius), 2f * radius), scale);
        }

        /// <summary>
        /// skinWidth is never read in this move, unlike Unity, where it sets how far colliders may
        /// overlap.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            collisionFlags = CollisionFlags.None;
            for (int axis = 0; axis < 3; axis++)
            {
                float m = Physics.At(motion, axis);
                if (m == 0f)
                {
                    continue;
                }
                Bounds self = bounds;
                float dist = Math.Abs(m);
                bool blocked = false;
                foreach (Collider c in sAll)
                {
                    if (!c.Live || c.isTrigger || IsMine(c))
                    {
                        continue;
                    }
                    Bounds other = c.bounds;
                    float d = Physics.At(other.center - self.center, axis);
                    float gap = Math.Abs(d) - Physics.At(other.extents + self.extents, axis);
                    // Only a box ahead that is not already overlapped along this axis stops us.
                    if (d * m > 0f && gap > -Physics.Touch && gap < dist && Physics.Overlap(self, other, axis))
                    {
                        dist = Math.Max(gap, 0f);
                        blocked = true;
                    }
                }
                Vector3 unit = new Vector3(axis == 0 ? 1f : 0f, axis == 1 ? 1f : 0f, axis == 2 ? 1f : 0f);
                transform.position += unit * (m > 0f ? dist : -dist);
                if (blocked)
                {
                    collisionFlags |= axis != 1 ? CollisionFlags.Sides : (m < 0f ? CollisionFlags.Below : CollisionFlags.Above);
                }
            }
            return collisionFlags;
        }

        private bool IsMine(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                if (t == transform)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

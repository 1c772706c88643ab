// Stand-in for UnityEngine.Physics, RaycastHit, Collision and Rigidbody (Unity engine): raycasts and
// trigger messages against the world boxes of the enabled colliders on active objects. A trigger
// message goes to the collider's object and, as in Unity, to its Rigidbody's object above it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        // Boxes closer than this count as touching, not overlapping.
        internal const float Touch = 0.001f;

        private static List<KeyValuePair<Collider, Collider>> sTouching = new List<KeyValuePair<Collider, Collider>>();

        // As by Unity's default, triggers are hit too; a box holding the origin is not.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            direction.Normalize();
            bool found = false;
            foreach (Collider c in Collider.sAll)
            {
                if (!c.Live || (layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                Bounds b = c.bounds;
                float near = float.NegativeInfinity;
                float far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    float o = At(origin, i);
                    float d = At(direction, i);
                    float lo = At(b.center - b.extents, i);
                    float hi = At(b.center + b.extents, i);
                    if (d == 0f)
                    {
                        near = o < lo || o > hi ? float.PositiveInfinity : near;
                    }
                    else
                    {
                        near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
                        far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
                    }
                }
                if (near >= 0f && near <= far && (!found || near < hitInfo.distance))
                {
                    found = true;
                    hitInfo.point = origin + direction * near;
                    hitInfo.distance = near;
                    hitInfo.collider = c;
                }
            }
            return found;
        }

        // Called by the frame loop after each FixedUpdate: trigger overlaps are found and sent.
        internal static void Simulate()
        {
            List<Collider> live = Collider.sAll.FindAll(c => c.Live);
            Bounds[] boxes = live.ConvertAll(c => c.bounds).ToArray();
            List<KeyValuePair<Collider, Collider>> now = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    if ((live[i].isTrigger || live[j].isTrigger) && live[i].gameObject != live[j].gameObject && Overlap(boxes[i], boxes[j], -1))
                    {
                        now.Add(new KeyValuePair<Collider, Collider>(live[i], live[j]));
                    }
                }
            }
            foreach (KeyValuePair<Collider, Collider> pair in sTouching)
            {
                if (!now.Contains(pair))
                {
                    Send("OnTriggerExit", pair.Key, pair.Value);
                    Send("OnTriggerExit", pair.Value, pair.Key);
                }
            }
            foreach (KeyValuePair<Collider, Collider> pair in now)
            {
                string message = sTouching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                Send(message, pair.Key, pair.Value);
                Send(message, pair.Value, pair.Key);
            }
            sTouching = now;
        }

        private static void Send(string message, Collider self, Collider other)
        {
            Rigidbody body = self.GetComponentInParent<Rigidbody>();
            if (body != null && body.gameObject != self.gameObject)
            {
                Send(message, body.gameObject, other);
            }
            Send(message, self.gameObject, other);
        }

        private static void Send(string message, GameObject self, Collider other)
        {
            foreach (Component c in self.Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.mLive && mb.enabled)
                {
                    mb.CallMessage(message, other);
                }
            }
        }

        internal static float At(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : (axis == 1 ? v.y : v.z);
        }

        // True when the boxes overlap by more than Touch on every axis but skipAxis.
        internal static bool Overlap(Bounds a, Bounds b, int skipAxis)
        {
            Vector3 d = b.center - a.center;
            Vector3 e = a.extents + b.extents;
            for (int i = 0; i < 3; i++)
            {
                if (i != skipAxis && Math.Abs(At(d, i)) >= At(e, i) - Touch)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public class Collision
    {
    }

    // Only gathers the colliders below it for their trigger messages; it does not move.
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}

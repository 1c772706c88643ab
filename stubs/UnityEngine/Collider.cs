// Stand-in for UnityEngine.Collider, BoxCollider and SphereCollider (Unity engine): each gives
// Physics an axis-aligned world box (rotation ignored); all colliders are kept in one registry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        internal static readonly List<Collider> sAll = new List<Collider>();

        public bool enabled = true;
        public bool isTrigger;
        // Unity has center on each collider type; one here serves them all.
        public Vector3 center;

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 abs = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
                return new Bounds(transform.position + Vector3.Scale(center, s), Size(abs));
            }
        }

        // Counts for queries, moves and triggers.
        internal bool Live
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }

        // The world size of the shape under the given (positive) lossy scale.
        internal abstract Vector3 Size(Vector3 scale);

        internal override void Attach(GameObject go)
        {
            base.Attach(go);
            sAll.Add(this);
        }

        internal override void DestroyNow()
        {
            sAll.Remove(this);
            base.DestroyNow();
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 Size(Vector3 scale)
        {
            return Vector3.Scale(size, scale);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 Size(Vector3 scale)
        {
            return Vector3.one * (2f * radius * Math.Max(scale.x, Math.Max(scale.y, scale.z)));
        }
    }
}

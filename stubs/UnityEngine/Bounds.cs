// Stand-in for UnityEngine.Bounds (Unity engine): an axis-aligned box.
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 size
        {
            get { return extents * 2f; }
            set { extents = value * 0.5f; }
        }

        public void Encapsulate(Bounds bounds)
        {
            Vector3 lo = center - extents;
            Vector3 hi = center + extents;
            Vector3 bLo = bounds.center - bounds.extents;
            Vector3 bHi = bounds.center + bounds.extents;
            lo = new Vector3(Math.Min(lo.x, bLo.x), Math.Min(lo.y, bLo.y), Math.Min(lo.z, bLo.z));
            hi = new Vector3(Math.Max(hi.x, bHi.x), Math.Max(hi.y, bHi.y), Math.Max(hi.z, bHi.z));
            center = (lo + hi) * 0.5f;
            extents = (hi - lo) * 0.5f;
        }
    }
}

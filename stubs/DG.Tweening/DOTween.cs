// Stand-in for DOTween (DG.Tweening, the tween library): Transform shortcuts that tween scale,
// position and a path of points, run frame by frame by a "[DOTween]" runner object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum PathType
    {
        Linear,
        CatmullRom
    }

    public enum PathMode
    {
        Full3D
    }

    public enum UpdateType
    {
        Normal,
        Fixed
    }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal static readonly List<Tweener> sTweens = new List<Tweener>();
        private static DOTweenComponent sRunner;

        internal readonly Transform mTarget;
        private readonly Func<Vector3> mGet;
        private readonly Action<Vector3> mSet;
        private readonly Vector3[] mWaypoints;
        private readonly float mDuration;
        // The start value and the waypoints, taken when the tween first runs.
        private Vector3[] mPoints;
        private float mElapsed;
        private bool mKilled;
        private UpdateType mUpdateType;
        private TweenCallback mOnComplete;
        private float mLookAhead;
        private Quaternion mForward = Quaternion.identity;

        internal Tweener(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3[] waypoints, float duration)
        {
            mTarget = target;
            mGet = get;
            mSet = set;
            mWaypoints = waypoints;
            mDuration = duration;
            sTweens.Add(this);
            if (sRunner == null)
            {
                sRunner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
        }

        public Tweener SetUpdate(UpdateType updateType)
        {
            mUpdateType = updateType;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            mOnComplete = action;
            return this;
        }

        // Faces a point lookAhead (a fraction of the path) ahead; forwardDirection is the local
        // axis that faces it, instead of forward.
        public Tweener SetLookAt(float lookAhead, Vector3? forwardDirection = null)
        {
            mLookAhead = Math.Max(lookAhead, 0.0001f);
            if (forwardDirection.HasValue)
            {
                mForward = Quaternion.Inverse(Look(forwardDirection.Value));
            }
            return this;
        }

        internal void Kill()
        {
            mKilled = true;
            sTweens.Remove(this);
        }

        internal static void StepAll(UpdateType type, float dt)
        {
            foreach (Tweener t in sTweens.ToArray())
            {
                if (!t.mKilled && t.mUpdateType == type)
                {
                    t.Step(dt);
                }
            }
        }

        private void Step(float dt)
        {
            if (mTarget == null)
            {
                Kill();
                return;
            }
            if (mPoints == null)
            {
                mPoints = new Vector3[mWaypoints.Length + 1];
                mPoints[0] = mGet();
                mWaypoints.CopyTo(mPoints, 1);
            }
            mElapsed += dt;
            float p = mDuration > 0f ? Math.Min(mElapsed / mDuration, 1f) : 1f;
            // DOTween's default ease, OutQuad.
            float e = p * (2f - p);
            Vector3 v = PointAt(e);
            mSet(v);
            if (mLookAhead > 0f)
            {
                Vector3 dir = PointAt(Math.Min(e + mLookAhead, 1f)) - v;
                if (dir.sqrMagnitude > 0f)
                {
                    mTarget.rotation = Look(dir) * mForward;
                }
            }
            if (p >= 1f)
            {
                Kill();
                if (mOnComplete != null)
                {
                    mOnComplete();
                }
            }
        }

        // The point at a fraction of the length of the straight segments.
        private Vector3 PointAt(float fraction)
        {
            float length = 0f;
            for (int i = 1; i < mPoints.Length; i++)
            {
                length += Vector3.Distance(mPoints[i - 1], mPoints[i]);
            }
            float d = fraction * length;
            for (int i = 1; i < mPoints.Length; i++)
            {
                float seg = Vector3.Distance(mPoints[i - 1], mPoints[i]);
                if (d <= seg && seg > 0f)
                {
                    return Vector3.Lerp(mPoints[i - 1], mPoints[i], d / seg);
                }
                d -= seg;
            }
            return mPoints[mPoints.Length - 1];
        }

        // Quaternion.LookRotation with up = Vector3.up.
        private static Quaternion Look(Vector3 d)
        {
            double toDeg = 180.0 / Math.PI;
            return Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * toDeg), (float)(Math.Atan2(d.x, d.z) * toDeg), 0f);
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            Tweener.StepAll(UpdateType.Normal, Time.deltaTime);
        }

        private void FixedUpdate()
        {
            Tweener.StepAll(UpdateType.Fixed, Time.fixedDeltaTime);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, new[] { new Vector3(endValue, endValue, endValue) }, duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.position, v => target.position = v, new[] { endValue }, duration);
        }

        // Starts from the current position, then goes through the points in straight segments.
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color gizmoColor)
        {
            // In this stub pathType, pathMode, resolution and gizmoColor are ignored, so a
            // CatmullRom path still moves in straight segments. DOTween instead curves smoothly
            // through the points for CatmullRom.
            return new Tweener(target, () => target.position, v => target.position = v, path, duration);
        }

        // Stops the target's tweens without completing them.
        public static void DOKill(this Transform target)
        {
            foreach (Tweener t in Tweener.sTweens.ToArray())
            {
                if (t.mTarget == target)
                {
                    t.Kill();
                }
            }
        }
    }
}

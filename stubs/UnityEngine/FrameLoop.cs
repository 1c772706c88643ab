// Not a Unity type: the stand-in's player loop. The host and the tests call Step, one call a
// frame at FixedStep, as the Unity player runs frames.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public static class FrameLoop
    {
        public const float FixedStep = 1f / 60f;

        private static readonly List<GameObject> sObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, float>> sDestroyQueue = new List<KeyValuePair<Object, float>>();
        private static float sFixedTime;

        internal static void Register(GameObject go)
        {
            sObjects.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            sObjects.Remove(go);
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            return sObjects.ToArray();
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            sDestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        // Awake (once) and OnEnable for a component that now stands in an active object.
        internal static void Awaken(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || !mb.gameObject.IsInScene)
            {
                return;
            }
            if (!sBehaviours.Contains(mb))
            {
                sBehaviours.Add(mb);
            }
            if (!mb.mAwoken)
            {
                mb.mAwoken = true;
                mb.CallMessage("Awake");
            }
            EnabledChanged(mb, mb.enabled);
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (enabled && !mb.mLive && mb.enabled && mb.gameObject.activeInHierarchy)
            {
                mb.mLive = true;
                mb.CallMessage("OnEnable");
            }
            else if (!enabled && mb.mLive)
            {
                mb.mLive = false;
                mb.CallMessage("OnDisable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (Component c in go.Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null)
                {
                    continue;
                }
                if (active)
                {
                    Awaken(mb);
                }
                else
                {
                    EnabledChanged(mb, false);
                    mb.StopAllCoroutines();
                }
            }
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject child = go.transform.GetChild(i).gameObject;
                if (child.activeSelf)
                {
                    ActiveChanged(child, active);
                }
            }
        }

        internal static void ComponentDestroyed(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
            {
                return;
            }
            EnabledChanged(mb, false);
            mb.StopAllCoroutines();
            mb.CancelInvoke();
            if (mb.mAwoken)
            {
                mb.CallMessage("OnDestroy");
            }
            sBehaviours.Remove(mb);
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour mb in sBehaviours.ToArray())
            {
                if (mb.mLive && mb.mStarted)
                {
                    mb.CallMessage(message);
                }
            }
        }

        /// <summary>One frame: Start, FixedUpdate and triggers, Update, coroutines and Invoke, animators, LateUpdate, end-of-frame coroutines, destroys.</summary>
        public static void Step()
        {
            Time.Advance(FixedStep);
            Input.BeginFrame();

            foreach (MonoBehaviour mb in sBehaviours.ToArray())
            {
                if (mb.mLive && !mb.mStarted)
                {
                    mb.mStarted = true;
                    mb.CallMessage("Start");
                }
            }

            sFixedTime += Time.deltaTime;
            while (sFixedTime >= FixedStep * 0.999f)
            {
                sFixedTime -= FixedStep;
                Send("FixedUpdate");
                Physics.Simulate();
            }

            Send("Update");
            foreach (MonoBehaviour mb in sBehaviours.ToArray())
            {
                if (mb.mLive || mb.gameObject.activeInHierarchy)
                {
                    mb.RunCoroutines(false);
                    mb.RunInvokes();
                }
            }
            Animator.UpdateAll(Time.deltaTime);
            Send("LateUpdate");
            foreach (MonoBehaviour mb in sBehaviours.ToArray())
            {
                mb.RunCoroutines(true);
            }

            // Queued destroys run here, after the end-of-frame coroutines have resumed. Unity
            // carries out a delayed Destroy after the current Update loop and before rendering, so
            // there it happens before coroutines waiting for the end of the frame resume.
            foreach (KeyValuePair<Object, float> entry in sDestroyQueue.ToArray())
            {
                if (entry.Value <= Time.time)
                {
                    sDestroyQueue.Remove(entry);
                    entry.Key.DestroyNow();
                }
            }
        }

        /// <summary>Runs frames until the given time has passed.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FixedStep);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>Tells every live behaviour that the application gained or lost focus.</summary>
        public static void Focus(bool focus)
        {
            foreach (MonoBehaviour mb in sBehaviours.ToArray())
            {
                if (mb.mLive)
                {
                    mb.CallMessage("OnApplicationFocus", focus);
                }
            }
        }

        /// <summary>Destroys every scene object and starts time again, for a fresh run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in sObjects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    go.DestroyNow();
                }
            }
            sObjects.Clear();
            sBehaviours.Clear();
            sDestroyQueue.Clear();
            sFixedTime = 0f;
            Time.Reset();
            Input.Reset();
        }

        /// <summary>The active scene tree, one object a line with its world position (where it has moved from its parent), components and texts.</summary>
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject go in sObjects.ToArray())
            {
                if (go.transform.parent == null && go.activeInHierarchy)
                {
                    Dump(go, 0, sb);
                }
            }
            return sb.ToString();
        }

        private static void Dump(GameObject go, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(go.name);
            if (go.transform.localPosition.sqrMagnitude > 0f)
            {
                sb.Append(" @").Append(go.transform.position);
            }
            List<string> parts = new List<string>();
            foreach (Component c in go.Components)
            {
                if (!(c is Transform))
                {
                    string shown = c.ToDumpString();
                    parts.Add(c.GetType().Name + (shown == null ? "" : "(" + shown + ")"));
                }
            }
            if (parts.Count > 0)
            {
                sb.Append(": ").Append(string.Join(", ", parts.ToArray()));
            }
            sb.Append('\n');
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject child = go.transform.GetChild(i).gameObject;
                if (child.activeSelf)
                {
                    Dump(child, depth + 1, sb);
                }
            }
        }
    }
}

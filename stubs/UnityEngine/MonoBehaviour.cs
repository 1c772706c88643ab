// Stand-in for UnityEngine.MonoBehaviour (Unity engine): messages found by reflection,
// coroutines and Invoke, run by the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> sMessages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal bool mAwoken;
        internal bool mStarted;
        // OnEnable has been sent and OnDisable not yet.
        internal bool mLive;
        internal readonly List<Coroutine> mCoroutines = new List<Coroutine>();
        private readonly List<InvokeCall> mInvokes = new List<InvokeCall>();

        private class InvokeCall
        {
            public string method;
            public float due;
        }

        internal void CallMessage(string method, object arg = null)
        {
            MethodInfo m = FindMessage(GetType(), method);
            if (m == null)
            {
                return;
            }
            m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { arg });
        }

        private static MethodInfo FindMessage(Type type, string method)
        {
            Dictionary<string, MethodInfo> table;
            if (!sMessages.TryGetValue(type, out table))
            {
                table = new Dictionary<string, MethodInfo>();
                sMessages[type] = table;
            }
            MethodInfo found;
            if (!table.TryGetValue(method, out found))
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == method && m.GetParameters().Length <= 1)
                        {
                            found = m;
                            break;
                        }
                    }
                }
                table[method] = found;
            }
            return found;
        }

        /// <summary>
        /// This stub starts the routine on an inactive object as well, unlike Unity, which logs an
        /// error there and starts nothing.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            mCoroutines.Add(c);
            c.Step();
            if (c.mDone)
            {
                mCoroutines.Remove(c);
            }
            return c;
        }

        /// <summary>
        /// A name that matches no method fails here on the null MethodInfo, whereas Unity logs an
        /// error and starts no coroutine.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = FindMessage(GetType(), methodName);
            Coroutine c = StartCoroutine((IEnumerator)m.Invoke(this, null));
            c.mMethod = methodName;
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in mCoroutines.ToArray())
            {
                if (c.mMethod == methodName)
                {
                    StopCoroutine(c);
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.mDone = true;
                mCoroutines.Remove(routine);
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in mCoroutines.ToArray())
            {
                if (c.Runs(routine))
                {
                    StopCoroutine(c);
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in mCoroutines)
            {
                c.mDone = true;
            }
            mCoroutines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            mInvokes.Add(new InvokeCall { method = methodName, due = Time.time + time });
        }

        public void CancelInvoke()
        {
            mInvokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            mInvokes.RemoveAll(i => i.method == methodName);
        }

        internal void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in mCoroutines.ToArray())
            {
                if (!c.mDone && c.Ready(endOfFrame))
                {
                    c.Step();
                }
                if (c.mDone)
                {
                    mCoroutines.Remove(c);
                }
            }
        }

        internal void RunInvokes()
        {
            foreach (InvokeCall call in mInvokes.ToArray())
            {
                if (call.due <= Time.time && mInvokes.Contains(call))
                {
                    mInvokes.Remove(call);
                    CallMessage(call.method);
                }
            }
        }
    }
}

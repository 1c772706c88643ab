// Stand-in for Unity's coroutines and yield instructions (Unity engine).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        private int mResumeFrame;
        private float mResumeTime;
        private bool mEndOfFrame;
        private Coroutine mWaitFor;
        internal bool mDone;
        internal string mMethod;

        internal Coroutine(IEnumerator routine)
        {
            mStack.Push(routine);
        }

        internal bool Runs(IEnumerator routine)
        {
            return mStack.Contains(routine);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (mEndOfFrame)
            {
                return endOfFrame;
            }
            return !endOfFrame
                && Time.frameCount >= mResumeFrame
                && Time.time >= mResumeTime
                && (mWaitFor == null || mWaitFor.mDone);
        }

        // Runs the routine up to its next yield and records what it waits for.
        internal void Step()
        {
            mEndOfFrame = false;
            mWaitFor = null;
            mResumeTime = 0f;
            mResumeFrame = Time.frameCount + 1;
            while (mStack.Count > 0)
            {
                IEnumerator top = mStack.Peek();
                if (!top.MoveNext())
                {
                    mStack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    mStack.Push((IEnumerator)y);
                    continue;
                }
                if (y is WaitForSeconds)
                {
                    mResumeTime = Time.time + ((WaitForSeconds)y).mSeconds;
                }
                else if (y is WaitForEndOfFrame)
                {
                    mEndOfFrame = true;
                }
                else if (y is Coroutine)
                {
                    mWaitFor = (Coroutine)y;
                }
                // Any other yielded value waits one frame here, unlike Unity, which waits on an
                // AsyncOperation until it completes.
                return;
            }
            mDone = true;
        }
    }
}

// Stand-in for UnityEngine.Animation, AnimationState, PlayMode and QueueMode (Unity engine): the
// legacy animation component without clips. It keeps the playing state and the queue behind it; the
// playing state's time runs with Time.time at its speed while the component is enabled and active.
// Every clip is a placeholder ClipLength long: a state ends there when another waits behind it,
// else it plays on, as a looping clip does.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public class AnimationState
    {
        private readonly Animation mOwner;
        private float mSpeed = 1f;
        internal readonly string mName;
        internal float mTime;

        internal AnimationState(Animation owner, string name)
        {
            mOwner = owner;
            mName = name;
        }

        public float speed
        {
            get { return mSpeed; }
            set
            {
                mOwner.Advance();
                mSpeed = value;
            }
        }

        public float time
        {
            get
            {
                mOwner.Advance();
                return mTime;
            }
        }
    }

    public class Animation : Behaviour
    {
        // Not Unity: the length of every placeholder clip, in seconds.
        public static float ClipLength = 1f;

        private AnimationState mPlaying;
        private readonly List<AnimationState> mQueue = new List<AnimationState>();
        private float mUpdated;

        // Plays the default clip.
        public void Play()
        {
            PlayQueued("default", QueueMode.PlayNow);
        }

        // One layer here: StopSameLayer stops the playing state, StopAll the queue too.
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode = PlayMode.StopSameLayer)
        {
            Advance();
            AnimationState state = new AnimationState(this, animation);
            if (queue == QueueMode.CompleteOthers && mPlaying != null)
            {
                mQueue.Add(state);
                return state;
            }
            if (mode == PlayMode.StopAll)
            {
                mQueue.Clear();
            }
            Rewind();
            mPlaying = state;
            return state;
        }

        public void Rewind()
        {
            if (mPlaying != null)
            {
                mPlaying.mTime = 0f;
            }
        }

        public void Stop()
        {
            Rewind();
            mPlaying = null;
            mQueue.Clear();
        }

        internal void Advance()
        {
            float dt = Time.time - mUpdated;
            mUpdated = Time.time;
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return;
            }
            while (mPlaying != null && dt > 0f)
            {
                float step = dt * mPlaying.speed;
                if (mQueue.Count == 0 || mPlaying.mTime + step < ClipLength)
                {
                    mPlaying.mTime += step;
                    return;
                }
                if (mPlaying.mTime < ClipLength)
                {
                    dt -= (ClipLength - mPlaying.mTime) / mPlaying.speed;
                }
                mPlaying.mTime = 0f;
                mPlaying = mQueue[0];
                mQueue.RemoveAt(0);
            }
        }

        protected internal override string ToDumpString()
        {
            Advance();
            return mPlaying == null ? "stopped" : mPlaying.mName + " playing";
        }
    }
}

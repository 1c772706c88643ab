// Stand-in for UnityEngine.Animator, AnimatorStateInfo and StateMachineBehaviour (Unity engine): an
// animator plays the controller that its `controller` field names under Resources (see
// RuntimeAnimatorController), one layer, no blending.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Not in Unity: the Resources path of the controller's text, set in the prefab
        // (controller=Animator/RoleController); a string, as PrefabReader reads Object-typed
        // fields as paths inside the prefab.
        public string controller;

        private static readonly List<Animator> sAll = new List<Animator>();
        private RuntimeAnimatorController mController;
        private readonly HashSet<string> mTriggers = new HashSet<string>();
        private readonly Dictionary<string, bool> mBools = new Dictionary<string, bool>();
        private RuntimeAnimatorController.State mState;
        private float mTime;
        private float mSpeed = 1f;

        public static int StringToHash(string name)
        {
            // Uses string.GetHashCode, so the numbers need not match the ones Unity's StringToHash
            // gives for the same name.
            return name.GetHashCode();
        }

        public float speed
        {
            get { return mSpeed; }
            set { mSpeed = value; }
        }

        /// <summary>
        /// Read-only here; on first read it loads the Resources text that controller names, and
        /// stays null if no such text exists, whereas Unity's property can also be set.
        /// </summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get
            {
                if (mController == null && !string.IsNullOrEmpty(controller))
                {
                    TextAsset text = Resources.Load<TextAsset>(controller);
                    mController = text == null ? null : new RuntimeAnimatorController(text.name, text.text);
                }
                return mController;
            }
        }

        public void SetTrigger(string name)
        {
            mTriggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            mTriggers.Remove(name);
        }

        public void SetBool(string name, bool value)
        {
            mBools[name] = value;
        }

        internal override void Attach(GameObject go)
        {
            base.Attach(go);
            sAll.Add(this);
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            sAll.Remove(this);
        }

        protected internal override string ToDumpString()
        {
            return mState == null ? null : mState.clip.name;
        }

        // Called by the frame loop after Update: every active animator plays on.
        internal static void UpdateAll(float deltaTime)
        {
            foreach (Animator a in sAll.ToArray())
            {
                if (a.enabled && a.gameObject.activeInHierarchy && a.runtimeAnimatorController != null)
                {
                    a.Play(deltaTime);
                }
            }
        }

        private void Play(float deltaTime)
        {
            if (mState == null)
            {
                Enter(mController.mStates[0]);
            }
            float from = mTime;
            mTime += deltaTime * mSpeed;
            AnimationClip clip = mState.clip;
            foreach (AnimationEvent e in clip.mEvents.ToArray())
            {
                float t = e.time;
                if (mState.loop)
                {
                    t += (float)Math.Ceiling((from - t) / mState.length) * mState.length;
                }
                if (t >= from && t < mTime)
                {
                    foreach (MonoBehaviour mb in gameObject.GetComponents<MonoBehaviour>())
                    {
                        mb.CallMessage(e.functionName, e.intParameter);
                    }
                }
            }
            RuntimeAnimatorController.State next = Next(mState.transitions, false) ?? Next(mController.mAny, true);
            if (next != null)
            {
                Enter(next);
            }
            Send((b, info) =>
            {
                b.OnStateUpdate(this, info, 0);
                b.OnStateMove(this, info, 0);
            });
        }

        // The first transition whose condition holds; a trigger it takes is used up.
        private RuntimeAnimatorController.State Next(List<string[]> transitions, bool anyState)
        {
            foreach (string[] t in transitions)
            {
                bool holds;
                if (anyState && t[0] == mState.clip.name)
                {
                    holds = false;
                }
                else if (t[1] == "end")
                {
                    holds = mTime >= mState.length;
                }
                else if (t[1] == "if")
                {
                    bool value;
                    mBools.TryGetValue(t[2].TrimStart('!'), out value);
                    holds = value != t[2].StartsWith("!");
                }
                else
                {
                    holds = mTriggers.Remove(t[2]);
                }
                if (holds)
                {
                    return mController.mStates.Find(s => s.clip.name == t[0]);
                }
            }
            return null;
        }

        private void Enter(RuntimeAnimatorController.State next)
        {
            if (mState != null)
            {
                Send((b, info) => b.OnStateExit(this, info, 0));
            }
            mState = next;
            mTime = 0f;
            Send((b, info) => b.OnStateEnter(this, info, 0));
        }

        private void Send(Action<StateMachineBehaviour, AnimatorStateInfo> message)
        {
            AnimatorStateInfo info = new AnimatorStateInfo(mState.clip.name, mTime / mState.length);
            foreach (StateMachineBehaviour b in mState.behaviours)
            {
                message(b, info);
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(string name, float normalizedTime) : this()
        {
            shortNameHash = Animator.StringToHash(name);
            this.normalizedTime = normalizedTime;
        }

        public int shortNameHash { get; private set; }

        // Grows past 1 once the state has played its length, looping or not.
        public float normalizedTime { get; private set; }
    }

    /// <summary>
    /// Derives from Object here, where Unity's StateMachineBehaviour is a ScriptableObject.
    /// </summary>
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}

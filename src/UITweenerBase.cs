using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 界面缓动: Play runs the tween over its duration, growing its object from nothing to its
    /// size, or back; the time runs unscaled, so it plays while the game is paused.
    /// </summary>
    public class UITweenerBase : MonoBehaviour
    {
        public float duration = 0.3f;

        private float mFactor = 1f;
        private float mDirection;

        public void Play(bool forward)
        {
            mDirection = forward ? 1f : -1f;
            SetFactor(forward ? 0f : 1f);
        }

        void Update()
        {
            if (mDirection == 0f)
            {
                return;
            }
            SetFactor(mFactor + mDirection * Time.unscaledDeltaTime / duration);
            if (mFactor == (mDirection > 0f ? 1f : 0f))
            {
                mDirection = 0f;
            }
        }

        private void SetFactor(float factor)
        {
            mFactor = Mathf.Clamp01(factor);
            transform.localScale = Vector3.one * mFactor;
        }
    }
}

using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Plays every tween on its object and below.
    /// </summary>
    public class PlayTween : MonoBehaviour
    {
        public void Play(bool forward)
        {
            foreach (UITweenerBase tween in GetComponentsInChildren<UITweenerBase>())
            {
                tween.Play(forward);
            }
        }
    }
}

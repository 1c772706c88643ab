// Stand-in for UnityEngine.ParticleSystem (Unity engine): no particles, only whether the system
// plays, whether it loops and how long it lasts.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool mPlaying;

        public bool loop;
        public float duration = 1f;

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
            {
                ps.mPlaying = true;
            }
        }

        public void Stop()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
            {
                ps.mPlaying = false;
            }
        }

        protected internal override string ToDumpString()
        {
            return mPlaying ? "playing" : "stopped";
        }
    }
}

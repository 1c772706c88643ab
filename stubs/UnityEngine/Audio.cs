// Stand-in for UnityEngine.AudioClip and UnityEngine.AudioSource (Unity engine): no sound, only
// whether the source plays. A clip that does not loop ends after its length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        private bool mPlaying;
        private float mStartTime;

        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public bool isPlaying
        {
            get { return mPlaying && (loop || clip == null || Time.unscaledTime - mStartTime < clip.length); }
        }

        public void Play()
        {
            mPlaying = true;
            mStartTime = Time.unscaledTime;
        }

        public void Stop()
        {
            mPlaying = false;
        }

        protected internal override string ToDumpString()
        {
            return (clip == null ? "" : clip.name + " ") + (isPlaying ? "playing" : "stopped");
        }
    }
}

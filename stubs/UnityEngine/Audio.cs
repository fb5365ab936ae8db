// Stand-in for UnityEngine's AudioSource, AudioClip, AudioListener and ParticleEmitter: play state and settings kept, no sound made; a sound that does not loop stops at the end of its clip.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public float time;
        public float minDistance = 1f;
        bool playing;
        float startedAt;

        public bool isPlaying
        {
            get { return playing && (loop || clip != null && Time.realtimeSinceStartup < startedAt + clip.length / Mathf.Abs(pitch)); }
        }

        public void Play() { playing = true; startedAt = Time.realtimeSinceStartup; time = 0; }
        public void Stop() { playing = false; }
    }

    /// <summary>The legacy particle emitter: only its emit flag is kept.</summary>
    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public partial class GameObject
    {
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }
}

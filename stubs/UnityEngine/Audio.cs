// Stand-in for UnityEngine's AudioSource and AudioClip: no sound can be heard here, so the source
// is the speaker: it keeps what it plays (clip, volume, loop) and writes each play and stop to
// standard output. A blank clip lasts one second, so tracks end and chain as real ones do.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get { return 1f; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        private bool mPlaying;
        private float mStartedAt;

        public bool isPlaying { get { return mPlaying && clip != null && (loop || Time.time - mStartedAt < clip.length); } }

        public void Play()
        {
            mPlaying = clip != null;
            mStartedAt = Time.time;
            if (clip != null) Debug.Log("[audio] " + gameObject.name + " plays " + clip.name + " volume " + volume.ToString("F2") + (loop ? " looped" : string.Empty));
        }
        public void PlayOneShot(AudioClip c, float volumeScale = 1f)
        {
            if (c != null) Debug.Log("[audio] " + gameObject.name + " plays once " + c.name + " volume " + (volume * volumeScale).ToString("F2"));
        }
        public void Stop()
        {
            if (isPlaying) Debug.Log("[audio] " + gameObject.name + " stops " + clip.name);
            mPlaying = false;
        }
    }
}

// Namespaces that the game only imports.
namespace UnityEngine.Audio { public class AudioMixer : Object { } }
namespace UnityEngine.Playables { public class PlayableDirector : Behaviour { } }
namespace UnityEngine.EventSystems { public class EventSystem : Behaviour { } }

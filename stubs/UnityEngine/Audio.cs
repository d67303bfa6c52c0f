// Stand-in for Unity's audio (AudioSource, AudioMixer), written for this project; not Unity's
// code. Nothing is heard: a source keeps its clip and settings, plays for the clip's length (1 s for
// a blank clip) and logs what it plays; a mixer snapshot logs the transition and becomes current.
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private float playingUntil = -1f;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public AudioMixerGroup outputAudioMixerGroup;

        public bool isPlaying
        {
            get { return loop ? playingUntil >= 0f : Time.unscaledTime < playingUntil; }
        }

        public void Play()
        {
            PlayDelayed(0f);
        }

        public void PlayDelayed(float delay)
        {
            Log(clip);
            playingUntil = Time.unscaledTime + delay + Length(clip);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Log(oneShot);
            playingUntil = Mathf.Max(playingUntil, Time.unscaledTime + Length(oneShot));
        }

        public void Stop()
        {
            playingUntil = -1f;
        }

        private static float Length(AudioClip audioClip)
        {
            return audioClip != null && audioClip.length > 0f ? audioClip.length : 1f;
        }

        private void Log(AudioClip audioClip)
        {
            Debug.LogFormat("[Audio] {0} plays '{1}'{2}", name, audioClip != null ? audioClip.name : "", outputAudioMixerGroup != null ? " on " + outputAudioMixerGroup.name : "");
        }
    }

    public class AudioListener : Behaviour
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public AudioMixerSnapshot currentSnapshot;
    }

    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixerSnapshot : Object
    {
        private static readonly AudioMixer mixer = new AudioMixer { name = "AudioMixer" };

        public AudioMixer audioMixer
        {
            get { return mixer; }
        }

        public void TransitionTo(float timeToReach)
        {
            mixer.currentSnapshot = this;
            Debug.LogFormat("[Audio] Mixer snapshot '{0}'", name);
        }
    }
}

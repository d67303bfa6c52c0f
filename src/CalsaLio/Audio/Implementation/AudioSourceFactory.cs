/*
 * Creates AudioSource game objects for sfx and music, each routed into the matching mixer group
 * from AudioMixerConfig so that mixer snapshots govern their volume. All sources are parented
 * under one lazily created "Audio" object carrying the DontDestroyOnLoad component, and the mixer
 * config is loaded from Resources on first use; both are cached in static fields.
 */
using CalsaLio.Utils;
using UnityEngine;
using UnityEngine.Audio;

namespace CalsaLio.Audio.Implementation
{
    public static class AudioSourceFactory
    {
        private static Transform audioParent;
        private static AudioMixerConfig mixerConfig;

        #region Properties

        private static Transform AudioParent
        {
            get
            {
                // Unity's null check also catches a destroyed parent, so a new one is made.
                if (audioParent == null)
                {
                    var parent = new GameObject("Audio");
                    parent.AddComponent<DontDestroyOnLoad>();
                    audioParent = parent.transform;
                }

                return audioParent;
            }
        }

        private static AudioMixerConfig MixerConfig
        {
            get
            {
                if (mixerConfig != null) return mixerConfig;
                mixerConfig = Resources.Load<AudioMixerConfig>("AudioMixerConfig");
                return mixerConfig;
            }
        }

        #endregion

        #region Work methods

        public static AudioSource CreateMusicAudioSource()
        {
            return CreateAudioSourceObject("Music", MixerConfig.MusicMixer);
        }

        public static AudioSource CreateSfxAudioSource()
        {
            return CreateAudioSourceObject("SFX", MixerConfig.SfxMixer);
        }

        private static AudioSource CreateAudioSourceObject(string name, AudioMixerGroup mixerGroup)
        {
            var go = new GameObject(name);
            go.transform.SetParent(AudioParent);
            var source = go.AddComponent<AudioSource>();
            source.outputAudioMixerGroup = mixerGroup;
            return source;
        }

        #endregion
    }
}

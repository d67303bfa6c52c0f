/*
 * Asset holding the mixer snapshots and groups: Refresh blends to the snapshot that matches which
 * of sfx and music are on, and the two groups are handed to newly created audio sources.
 */
#region

using UnityEngine;
using UnityEngine.Audio;

#endregion

namespace CalsaLio.Audio.Implementation
{
    [CreateAssetMenu(fileName = "AudioMixerConfig", menuName = "CalsaLio/Audio/AudioMixerConfig", order = 1)]
    public class AudioMixerConfig : ScriptableObject
    {
        [SerializeField]
        private AudioMixerSnapshot both;

        [SerializeField]
        private AudioMixerSnapshot sfx;

        [SerializeField]
        private AudioMixerSnapshot music;

        [SerializeField]
        private AudioMixerSnapshot none;

        [SerializeField]
        private AudioMixerGroup sfxMixer;

        [SerializeField]
        private AudioMixerGroup musicMixer;

        [SerializeField]
        private float transitionDuration = 0.1f;

        public AudioMixerGroup SfxMixer => sfxMixer;

        public AudioMixerGroup MusicMixer => musicMixer;

        /// <summary>
        /// Chooses one of four snapshots: for example, sfx on and music off transitions to the sfx
        /// snapshot over transitionDuration seconds, which is 0.1 by default.
        /// </summary>
        public void Refresh(bool sfxEnabled, bool musicEnabled)
        {
            if (sfxEnabled && musicEnabled)
                both.TransitionTo(transitionDuration);
            else if (sfxEnabled)
                sfx.TransitionTo(transitionDuration);
            else if (musicEnabled)
                music.TransitionTo(transitionDuration);
            else none.TransitionTo(transitionDuration);
        }
    }
}

/*
 * Unity component that ties together audio playback and the on/off switches. Playback goes to an
 * AudioPlayer built in Awake from the serialized source prefabs, parented to this transform.
 * Toggle changes go to an AudioSwitch and then trigger a refresh. The refresh waits one frame,
 * picks one of four mixer snapshots from the switch state, fades to it, and raises OnChange.
 * Callers reach it through AudioModule.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;

namespace H.Framework.Audio
{
    /// <summary>
    /// The four snapshots cover every sfx/music combination, and the mixer groups are exposed for
    /// callers that route their own sources.
    /// </summary>
    internal class AudioService : MonoBehaviour
    {
        [SerializeField]
        [Space]
        private AudioMixerGroup sfxMixer;
        [SerializeField]
        private AudioMixerGroup musicMixer;

        /// <summary>
        /// Each snapshot is chosen by RefreshCor. Their mixer settings live in the assets, not in
        /// code.
        /// </summary>
        [SerializeField]
        [Space]
        private AudioMixerSnapshot both;
        [SerializeField]
        private AudioMixerSnapshot sfx;
        [SerializeField]
        private AudioMixerSnapshot music;
        [SerializeField]
        private AudioMixerSnapshot none;

        [Space]
        [SerializeField]
        private AudioSource musicSourcePrefab;
        [SerializeField]
        private AudioSource sfxSourcePrefab;

        /// <summary>
        /// Fade time in seconds passed to each snapshot transition.
        /// </summary>
        [SerializeField]
        private float transitionDuration = 0.1f;

        private AudioSwitch audioSwitch = new AudioSwitch();
        private AudioPlayer audioPlayer;

        /// <summary>
        /// Raised at the end of each completed refresh, one frame after a toggle change.
        /// </summary>
        public UnityAction OnChange;

        /// <summary>
        /// The play methods rely on audioPlayer, which exists only after this Awake has run.
        /// </summary>
        private void Awake()
        {
            audioPlayer = new AudioPlayer(musicSourcePrefab, sfxSourcePrefab, this.transform);
        }

        public void PlaySFX(AudioClip clip)
        {
            audioPlayer.PlaySFX(clip);
        }

        public AudioSource PlaySFX(AudioClip clip, float volume)
        {
            return audioPlayer.PlaySFX(clip, volume);
        }
        public AudioSource PlayMusic(AudioClip clip)
        {
            return audioPlayer.PlayMusic(clip);
        }

        public void StopMusic()
        {
            audioPlayer.StopMusic();
        }

        /// <summary>
        /// Goes through AudioSwitch's cross-rules, including its analytics logging, before the
        /// mixer refresh.
        /// </summary>
        public void SetModeValue(AudioToggleMode mode, bool value)
        {
            audioSwitch.SetModeValue(mode, value);
            Refresh();
        }

        public bool GetModeValue(AudioToggleMode mode)
        {
            return audioSwitch.GetModeValue(mode);
        }

        /// <summary>
        /// The property setters below skip the analytics logging in SetModeValue but still apply
        /// AudioSwitch's rules and refresh.
        /// </summary>
        public bool audioEnabled
        {
            get
            {
                return audioSwitch.audioEnabled;
            }
            set
            {
                audioSwitch.audioEnabled = value;
                Refresh();
            }
        }

        public bool sfxEnabled
        {
            get
            {
                return audioSwitch.sfxEnabled;
            }
            set
            {
                audioSwitch.sfxEnabled = value;
                Refresh();
            }
        }

        public bool musicEnabled
        {
            get
            {
                return audioSwitch.musicEnabled;
            }
            set
            {
                audioSwitch.musicEnabled = value;
                Refresh();
            }
        }

        /// <summary>
        /// Writes the three flags directly, with none of AudioSwitch's rules applied between them.
        /// </summary>
        public void SetEnabled(bool audio, bool sfx, bool music)
        {
            audioSwitch.SetEnabled(audio, sfx, music);
            Refresh();
        }

        public AudioMixerGroup GetSfxMixer()
        {
            return sfxMixer;
        }

        public AudioMixerGroup GetMusicMixer()
        {
            return musicMixer;
        }

        /// <summary>
        /// Stopping all coroutines first means several toggles in one frame produce one transition
        /// and one OnChange, based on the final state.
        /// </summary>
        private void Refresh()
        {
            StopAllCoroutines();
            StartCoroutine(RefreshCor());
        }

        /// <summary>
        /// Example: audio on, sfx off, music on selects the music snapshot. With audio off, none is
        /// chosen whatever the sub-flags are.
        /// </summary>
        private IEnumerator RefreshCor()
        {
            // Wait a frame for any other changes to go through first.
            yield return 0;
            if (audioSwitch.audioEnabled)
            {
                if (audioSwitch.sfxEnabled && audioSwitch.musicEnabled)
                {
                    both.TransitionTo(transitionDuration);
                }
                else if (audioSwitch.sfxEnabled && !audioSwitch.musicEnabled)
                {
                    sfx.TransitionTo(transitionDuration);
                }
                else if (!audioSwitch.sfxEnabled && audioSwitch.musicEnabled)
                {
                    music.TransitionTo(transitionDuration);
                }
                else
                {
                    none.TransitionTo(transitionDuration);
                }
            }
            else
            {
                none.TransitionTo(transitionDuration);
            }
            if (OnChange != null)
                OnChange();
        }
    }
}

/*
 * Public front for audio, delegating every call to an AudioService component. The service is
 * looked up or created lazily on each access through the AudioService property. Because the lookup
 * searches the whole scene first, several modules can share one existing service. A new service is
 * added to this GameObject only when none is found.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;

namespace H.Framework.Audio
{
    public class AudioModule : MonoBehaviour
    {
        private AudioService audioService;

        /// <summary>
        /// Every delegating member goes through this getter, so no explicit setup call is needed
        /// before use.
        /// </summary>
        private AudioService AudioService
        {
            get
            {
                InitializeModule();
                return audioService;
            }
        }

        /// <summary>
        /// The scene search runs first. A component is added here only when the search returns
        /// nothing. Once it is cached, neither step repeats.
        /// </summary>
        private void InitializeModule()
        {
            if (audioService == null)
            {
                audioService = FindObjectOfType<AudioService>();
            }
            if (audioService == null)
            {
                audioService = gameObject.AddComponent<AudioService>();
            }
        }

        public void SetModeValue(AudioToggleMode toggleMode, bool val)
        {
            AudioService.SetModeValue(toggleMode, val);
        }

        public bool GetModeValue(AudioToggleMode toggleMode)
        {
            return AudioService.GetModeValue(toggleMode);
        }

        public void PlaySFX(AudioClip clip)
        {
            AudioService.PlaySFX(clip);
        }

        public AudioSource PlaySFX(AudioClip clip, float volume)
        {
            return AudioService.PlaySFX(clip, volume);
        }

        public AudioSource PlayMusic(AudioClip clip)
        {
            return AudioService.PlayMusic(clip);
        }

        public void StopMusic()
        {
            AudioService.StopMusic();
        }

        /// <summary>
        /// OnChange is stored on the service, so a value set here replaces any handler already
        /// assigned there.
        /// </summary>
        public UnityAction OnChange
        {
            get
            {
                return AudioService.OnChange;
            }
            set
            {
                AudioService.OnChange = value;
            }
        }

        public AudioMixerGroup GetSfxMixer()
        {
            return AudioService.GetSfxMixer();
        }

        public AudioMixerGroup GetMusicMixer()
        {
            return AudioService.GetMusicMixer();
        }
    }
}

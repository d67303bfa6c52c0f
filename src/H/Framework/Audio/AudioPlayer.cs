/*
 * Plays music on one dedicated source and sound effects on a growing pool of sources. Both are
 * instantiated from prefabs under a given container transform. Effects reuse the first pooled
 * source that is not playing. A new source is created only when all are busy, so the pool never
 * shrinks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;

namespace H.Framework.Audio
{
    internal class AudioPlayer
    {
        private AudioSource sfxSourcePrefab;
        private Transform container;
        private AudioSource musicAudioSource;

        /// <summary>
        /// Holds every SFX source created so far, and reuse is decided by isPlaying.
        /// </summary>
        private List<AudioSource> audioSourcePool = new List<AudioSource>();

        public AudioPlayer(AudioSource musicSourcePrefab, AudioSource sfxSourcePrefab, Transform container)
        {
            this.sfxSourcePrefab = sfxSourcePrefab;
            this.container = container;
            // The single music source is created at construction, so each AudioPlayer owns exactly
            // one.
            this.musicAudioSource = GameObject.Instantiate(musicSourcePrefab, container);
        }

        public void PlaySFX(AudioClip clip)
        {
            AudioSource source = GetSFXAudioSource();
            source.PlayOneShot(clip);
        }

        /// <summary>
        /// Volume is clamped to 0..1, so 1.4 plays at 1 and -0.2 plays at 0. The returned source
        /// may later be reused for another clip.
        /// </summary>
        public AudioSource PlaySFX(AudioClip clip, float volume)
        {
            if (volume > 1f)
            {
                volume = 1f;
            }
            if (volume < 0f)
            {
                volume = 0f;
            }
            AudioSource source = GetSFXAudioSource();
            source.volume = volume;
            source.PlayOneShot(clip);

            return source;
        }

        public AudioSource PlayMusic(AudioClip clip)
        {
            musicAudioSource.clip = clip;
            musicAudioSource.Play();
            return musicAudioSource;
        }

        public void StopMusic()
        {
            musicAudioSource.Stop();
        }

        /// <summary>
        /// A reused source gets its volume reset to 1, because an earlier volume-specific call may
        /// have lowered it.
        /// </summary>
        private AudioSource GetSFXAudioSource()
        {
            foreach (var source in audioSourcePool)
            {
                if (!source.isPlaying)
                {
                    source.volume = 1f;
                    return source;
                }
            }
            return InstantiateSFXAudioSource();
        }

        /// <summary>
        /// A new source is added to the pool and returned. The pool grows by one for each sound
        /// that overlaps every existing source.
        /// </summary>
        private AudioSource InstantiateSFXAudioSource()
        {
            AudioSource audioSource = GameObject.Instantiate(sfxSourcePrefab, container);
            audioSourcePool.Add(audioSource);
            return audioSource;
        }
    }
}

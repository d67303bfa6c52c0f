/*
 * Plays sound effects and music on Unity AudioSources. Sound effects use a growing pool: a source
 * that is not playing is reused, otherwise a new one is created and added, and each source's pitch
 * and volume are reset to 1 before use. Music uses one looping source created on first use.
 * Effects chosen by SfxType come from the SfxClipsConfig asset loaded from Resources in the
 * constructor.
 */
#region USINGS

using System.Collections.Generic;
using System.Linq;
using CalsaLio.Audio.API;
using JetBrains.Annotations;
using UnityEngine;

#endregion

namespace CalsaLio.Audio.Implementation
{
    [UsedImplicitly]
    public class AudioPlayerModel : IAudioPlayerModel
    {
        #region Fields

        private AudioSource musicSource;
        private readonly List<AudioSource> sfxSources = new List<AudioSource>();
        private AudioSource sfxSource;
        
        private float lastTapUpSoundTime;
        private readonly SfxClipsConfig sfxClipsConfig;

        #endregion

        #region CONSTRUCTOR

        public AudioPlayerModel()
        {
            sfxClipsConfig = Resources.Load<SfxClipsConfig>("SfxClipsConfig");
        }

        #endregion

        #region Properties

        private AudioSource MusicSource
        {
            get
            {
                // Unity's null check also treats a destroyed source as null, so a fresh one is
                // created in that case.
                if (musicSource == null)
                    musicSource = AudioSourceFactory.CreateMusicAudioSource();
                return musicSource;
            }
        }

        #endregion

        #region Work methods
        
        private AudioSource PlaySfx(SfxData sfxData)
        {
            var source = GetSfxAudioSource();
            source.volume = sfxData.volume;
            source.clip = sfxData.clip;
            // The entry's volume overrides the reset to 1 done in GetSfxAudioSource.
            source.PlayDelayed(sfxData.delay);
            return source;
        }

        #endregion

        #region IAudioPlayer INTERFACE

        AudioSource IAudioPlayerModel.PlaySfx(AudioClip clip)
        {
            var source = GetSfxAudioSource();
            source.PlayOneShot(clip);
            return source;
        }

        AudioSource IAudioPlayerModel.PlaySfx(SfxType sfxType)
        {
            // The dictionary indexer throws KeyNotFoundException when the config has no entry for
            // this type.
            var sfxData = sfxClipsConfig.SfxDictionary[sfxType];
            return PlaySfx(sfxData);
        }

        AudioSource IAudioPlayerModel.PlayMusic(AudioClip clip)
        {
            // Replaces whatever clip was playing and starts the new one, looping.
            MusicSource.loop = true;
            MusicSource.clip = clip;
            MusicSource.Play();
            return MusicSource;
        }

        private AudioSource GetSfxAudioSource()
        {
            AudioSource source = null;
            if (sfxSources.Count > 0)
                source = sfxSources.FirstOrDefault(x => !x.isPlaying);

            if (source == null)
            {
                source = AudioSourceFactory.CreateSfxAudioSource();
                sfxSources.Add(source);
            }

            source.pitch = source.volume = 1f;
            return source;
        }

        #endregion
    }
}

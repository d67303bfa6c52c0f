/*
 * Keeps the master, sound-effect and music on/off flags and the rules that tie them together.
 * Setting either sub-flag recomputes the master flag as their OR. Re-enabling the master turns
 * both sub-flags on when both were off. Each toggle through SetModeValue also logs a custom
 * analytics event to HBI, Firebase and AppsFlyer. SetEnabled writes all three flags raw, with no
 * rules and no logging.
 */
using H.Common;
using H.Common.Analytics;

namespace H.Framework.Audio
{
    internal class AudioSwitch
    {
        /// <summary>
        /// All three flags start enabled.
        /// </summary>
        private bool mAudioEnabled = true;
        private bool mSFXEnabled = true;
        private bool mMusicEnabled = true;

        /// <summary>
        /// Modes outside the three cases change nothing and log nothing.
        /// </summary>
        public void SetModeValue(AudioToggleMode mode, bool value)
        {
            switch (mode)
            {
                case AudioToggleMode.Both:
                    SetAudio(value);
                    break;
                case AudioToggleMode.SFX:
                    SetSFX(value);
                    break;
                case AudioToggleMode.Music:
                    SetMusic(value);
                    break;
            }
        }

        /// <summary>
        /// The compound assignment runs the sfx property setter. Turning music on while the master
        /// is off therefore forces sfx off. Example: audio=false, sfx=true, music=true becomes
        /// sfx=false, then music=true, then audio=true, so only music plays. Turning music off
        /// leaves sfx unchanged and sets audio to sfx.
        /// </summary>
        private void SetMusic(bool value)
        {
            string eventName = value ? "music_turned_on" : "music_turned_off";
            HCommon.Analytics.LogCustomEvent(new CustomEventData(eventName,
                AnalyticsConst.VALUE_MENU, AnalyticsConst.VALUE_OPTIONS, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer));

            sfxEnabled &= !value || audioEnabled;
            musicEnabled = value;
        }

        /// <summary>
        /// This mirrors SetMusic: enabling sfx while the master is off forces music off, so only
        /// sound effects come back.
        /// </summary>
        private void SetSFX(bool value)
        {
            string eventName = value ? "sound_turned_on" : "sound_turned_off";
            HCommon.Analytics.LogCustomEvent(new CustomEventData(eventName,
                AnalyticsConst.VALUE_MENU, AnalyticsConst.VALUE_OPTIONS, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer));

            musicEnabled &= !value || audioEnabled;
            sfxEnabled = value;
        }

        /// <summary>
        /// Both events are logged because the master toggle affects music and sound together. The
        /// sub-flags are left as they are, so their previous choices come back when the master is
        /// re-enabled.
        /// </summary>
        private void SetAudio(bool value)
        {
            string musicEventName = value ? "music_turned_on" : "music_turned_off";
            string sfxEventName = value ? "sound_turned_on" : "sound_turned_off";

            HCommon.Analytics.LogCustomEvent(new CustomEventData(musicEventName,
                AnalyticsConst.VALUE_MENU, AnalyticsConst.VALUE_OPTIONS, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer));

            HCommon.Analytics.LogCustomEvent(new CustomEventData(sfxEventName,
                AnalyticsConst.VALUE_MENU, AnalyticsConst.VALUE_OPTIONS, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer));

            audioEnabled = value;
        }

        /// <summary>
        /// Sub-modes are ANDed with the master flag, because turning the master off keeps the
        /// sub-flags. Unknown modes report false.
        /// </summary>
        public bool GetModeValue(AudioToggleMode mode)
        {
            switch (mode)
            {
                case AudioToggleMode.Both:
                    return audioEnabled;
                case AudioToggleMode.SFX:
                    return sfxEnabled && audioEnabled;
                case AudioToggleMode.Music:
                    return musicEnabled && audioEnabled;
            }
            return false;
        }

        /// <summary>
        /// Only a false-to-true change with both sub-flags off turns them both on. Without it, the
        /// master would be on while nothing plays.
        /// </summary>
        public bool audioEnabled
        {
            get
            {
                return mAudioEnabled;
            }
            set
            {
                var wasEnabled = mAudioEnabled;
                mAudioEnabled = value;
                if (!wasEnabled && value)
                {
                    if (!mSFXEnabled && !mMusicEnabled)
                    {
                        mSFXEnabled = mMusicEnabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Master becomes sfx OR music, so turning both off also turns the master off.
        /// </summary>
        public bool sfxEnabled
        {
            get
            {
                return mSFXEnabled;
            }
            set
            {
                mSFXEnabled = value;
                mAudioEnabled = mSFXEnabled || mMusicEnabled;
            }
        }
        /// <summary>
        /// Same recomputation as sfxEnabled.
        /// </summary>
        public bool musicEnabled
        {
            get
            {
                return mMusicEnabled;
            }
            set
            {
                mMusicEnabled = value;
                mAudioEnabled = mSFXEnabled || mMusicEnabled;
            }
        }

        public void SetEnabled(bool audio, bool sfx, bool music)
        {
            mAudioEnabled = audio;
            mSFXEnabled = sfx;
            mMusicEnabled = music;
        }
    }
}

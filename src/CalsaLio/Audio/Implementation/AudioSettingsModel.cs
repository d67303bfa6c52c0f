/*
 * Keeps the sfx and music on/off switches and mirrors them into the audio mixer. Init loads the
 * mixer config, builds an AudioSwitch that reads the saved flags, and applies them; each later
 * switch change updates the flag, persists it only if asked, then reapplies the mixer snapshot.
 * Init must run before any other member, since both fields start null.
 */
#region USINGS

using CalsaLio.Audio.API;
using JetBrains.Annotations;
using UnityEngine;

#endregion

namespace CalsaLio.Audio.Implementation
{
    [UsedImplicitly]
    public class AudioSettingsModel : IAudioSettingsModel
    {
        private AudioMixerConfig audioMixerConfig;
        private AudioSwitch audioSwitch;

        #region IAudioSettings INTERFACE

        public void Init()
        {
            audioMixerConfig = Resources.Load<AudioMixerConfig>("AudioMixerConfig");
            audioSwitch = new AudioSwitch();
            RefreshMixer();
        }

        private void RefreshMixer()
        {
            // The snapshot follows the in-memory flags, so unsaved changes are heard just like
            // saved ones.
            audioMixerConfig.Refresh(audioSwitch.GetSfxEnabled(), audioSwitch.GetMusicEnabled());
        }

        void IAudioSettingsModel.SwitchSfx(bool mode, bool save)
        {
            SetSfxEnabled(mode, save);
        }

        void IAudioSettingsModel.SwitchMusic(bool mode, bool save)
        {
            SetMusicEnabled(mode, save);
        }

        bool IAudioSettingsModel.SfxEnabled => GetSfxEnabled();

        bool IAudioSettingsModel.MusicEnabled => GetMusicEnabled();

        #endregion

        #region Work methods

        private bool GetSfxEnabled()
        {
            return audioSwitch.GetSfxEnabled();
        }

        private void SetSfxEnabled(bool value, bool save)
        {
            audioSwitch.SetSfxEnabled(value, save);
            RefreshMixer();
        }

        private bool GetMusicEnabled()
        {
            return audioSwitch.GetMusicEnabled();
        }

        private void SetMusicEnabled(bool value, bool save)
        {
            audioSwitch.SetMusicEnabled(value, save);
            RefreshMixer();
        }

        #endregion
    }
}

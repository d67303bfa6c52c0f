/*
 * Base for the ad sound commands: DisableMusic records the current music setting and mutes music,
 * and RestoreMusic reapplies the recorded setting.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    public abstract class HAdSoundCommand : HCommand
    {
        [Inject]
        protected IAudioSettingsModel audioSettingsModel;

        /// <summary>
        /// Static, so the recorded value is shared between command instances; it starts false.
        /// </summary>
        private static bool lastMusicSetting;
        
        protected void DisableMusic()
        {
            lastMusicSetting = audioSettingsModel.MusicEnabled;
            SwitchMusic(false);
        }

        protected void RestoreMusic()
        {
            SwitchMusic(lastMusicSetting);
        }

        private void SwitchMusic(bool value)
        {
            audioSettingsModel.SwitchMusic(value, false);
        }
    }
}

/*
 * Starts the toggle at the current music setting, then on each change calls SwitchMusic with the
 * new value and true as the second argument.
 */
using CalsaLio.Strange;
using CalsaLio.Audio.API;

namespace CalsaLio.Settings {
    public class MusicToggleMediator : HToggleMediator<MusicToggle> {
        [Inject]
        private IAudioSettingsModel audioSettings;

        #region HToggleMediator Methods

        public override void OnRegister() {
            Setup(audioSettings.MusicEnabled);
            base.OnRegister();
        }

        protected override void OnClick(bool value) {
            audioSettings.SwitchMusic(value, true);
        }

        #endregion
    }
}

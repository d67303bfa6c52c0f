/*
 * Starts the toggle at the current sound-effects setting, then on each change calls SwitchSfx with
 * the new value and true as the second argument.
 */
using CalsaLio.Strange;
using CalsaLio.Audio.API;

namespace CalsaLio.Settings {
    public class SfxToggleMediator : HToggleMediator<SfxToggle> {
        [Inject]
        private IAudioSettingsModel audioSettings;

        #region HToggleMediator Methods

        public override void OnRegister() {
            Setup(audioSettings.SfxEnabled);
            base.OnRegister();
        }

        protected override void OnClick(bool value) {
            audioSettings.SwitchSfx(value, true);
        }

        #endregion
    }
}

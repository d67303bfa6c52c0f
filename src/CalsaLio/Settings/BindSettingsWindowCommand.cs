/*
 * Wires the settings screen's views to their mediators. The music and sound toggles and the about
 * button each also get a sound mediator that plays a click effect, while the ads consent toggle
 * gets only its own mediator and so makes no sound.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Settings {
    public class BindSettingsWindowCommand : HBindCommand {
        public override void Execute() {
            mediationBinder.BindView<SfxToggle>()
                .ToMediator<SfxToggleMediator>()
                .ToMediator<HToggleSoundMediator>();

            mediationBinder.BindView<MusicToggle>()
                .ToMediator<MusicToggleMediator>()
                .ToMediator<HToggleSoundMediator>();

            mediationBinder.BindView<AboutButton>()
                .ToMediator<AboutButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            BindAdsToggle();
        }

        private void BindAdsToggle() =>
            mediationBinder.BindView<AdsConsentToggle>()
                .ToMediator<AdsConsentToggleMediator>();
    }
}

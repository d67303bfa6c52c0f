/*
 * Extra mediator that finds the HToggle on the same GameObject and, on each click, plays the
 * toggle sound when it is switched on and the untoggle sound when it is switched off.
 */
using CalsaLio.Audio.API;
using strange.extensions.mediation.impl;

namespace CalsaLio.Strange.Audio {
    public class HToggleSoundMediator : Mediator {
        [Inject]
        private IAudioPlayerModel audioPlayer;

        public override void OnRegister() {
            base.OnRegister();
            var toggle = GetComponent<HToggle>();
            toggle.OnClick += PlayClickSound;
        }

        private void PlayClickSound(bool value) {
            audioPlayer.PlaySfx(value ? SfxType.Toggle : SfxType.UntoggleToggle);
        }
    }
}

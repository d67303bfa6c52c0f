/*
 * Extra mediator that finds the HButton on the same GameObject at registration and plays the tap
 * sound effect on each of its clicks.
 */
using CalsaLio.Audio.API;
using strange.extensions.mediation.impl;

namespace CalsaLio.Strange.Audio {
    public class HButtonSoundMediator : Mediator {
        [Inject]
        private IAudioPlayerModel audioPlayer;

        public override void OnRegister() {
            base.OnRegister();
            var button = GetComponent<HButton>();
            button.OnClick += PlayClickSound;
        }

        private void PlayClickSound() {
            audioPlayer.PlaySfx(SfxType.Tap);
        }
    }
}

/*
 * Plays the open-window sound when the view's Window raises OnWindowStart and the close-window
 * sound on OnWindowHide, using the injected audio player.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Windows.Audio
{
    public class WindowSoundMediator : HMediator<WindowSound>
    {
        [Inject] private IAudioPlayerModel audioPlayer;

        public override void OnRegister()
        {
            base.OnRegister();

            view.TargetWindow.OnWindowStart += OnWindowStart;
            view.TargetWindow.OnWindowHide += OnWindowHide;
        }

        private void OnWindowStart()
        {
            audioPlayer.PlaySfx(SfxType.OpenWindow);
        }

        private void OnWindowHide()
        {
            audioPlayer.PlaySfx(SfxType.CloseWindow);
        }
    }
}

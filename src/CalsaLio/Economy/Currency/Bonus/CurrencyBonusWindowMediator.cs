/*
 * Connects the bonus window's animation events to the rest of the game: the intro sound when the
 * reward appears, one explosion sound per burst, and hiding the window when the animation ends.
 * Handlers are attached in OnRegister and detached in OnRemove, and these must stay paired so a
 * removed view leaves no subscriptions behind.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Economy.Currency.Bonus
{
    public class CurrencyBonusWindowMediator : HMediator<CurrencyBonusWindow>
    {
        [Inject]
        private IWindowModel windowModel;
        [Inject]
        private IAudioPlayerModel audioPlayer;
        
        public override void OnRegister()
        {
            view.OnStartAnimation += PlayIntroSound;
            view.OnExplode += PlayExplosionSound;
            view.OnFinishAnimation += CloseWindow;
        }

        private void PlayIntroSound()
        {
            audioPlayer.PlaySfx(SfxType.CoinRewardIntro);
        }

        private void PlayExplosionSound()
        {
            audioPlayer.PlaySfx(SfxType.CoinRewardExplode);
        }

        private void CloseWindow()
        {
            windowModel.Hide(view, true);
        }

        public override void OnRemove()
        {
            view.OnStartAnimation -= PlayIntroSound;
            view.OnExplode -= PlayExplosionSound;
            view.OnFinishAnimation -= CloseWindow;
        }
    }
}

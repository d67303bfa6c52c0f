/*
 * Pause button that records its visibility. IsVisible is set before calling the base show or hide,
 * so the flag changes at once even when a delay is given.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI
{
    public class PauseButton : HButton
    {
        public bool IsVisible { get; private set; }
        
        public override float Show(float delay = 0f)
        {
            IsVisible = true;
            return base.Show(delay);
        }


        public override float Hide(float delay = 0f, bool shouldAnimate = true)
        {
            IsVisible = false;
            return base.Hide(delay, shouldAnimate);
        }
        
    }
}

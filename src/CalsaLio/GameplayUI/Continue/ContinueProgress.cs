/*
 * Countdown state measured in unscaled time, so it keeps running while the game's time scale is
 * zero.
 */
using UnityEngine;

namespace CalsaLio.GameplayUI.Continue
{
    public struct ContinueProgress
    {
        public ContinueProgress(float continueDuration)
        {
            this.continueDuration = continueDuration;
            TimePassed = 0f;
        }

        private readonly float continueDuration;

        public float TimePassed { get; private set; }
        
        public float TimeLeft
            => continueDuration - TimePassed;

        /// <summary>
        /// Clamped at 0 so that overshoot on the last frame gives no negative fill; for example,
        /// with a 3 s duration and 3.02 s passed the result is 0.
        /// </summary>
        public float CountdownPercent
            => Mathf.Max(TimeLeft / continueDuration, 0f);

        public void UpdateTimePassed()
        {
            // Called once per frame by the timer coroutine.
            TimePassed += Time.unscaledDeltaTime;
        }
        
        public void Reset()
        {
            TimePassed = 0f;
        }
    }
}

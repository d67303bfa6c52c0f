/*
 * Counts taps into lifetime statistics: Init starts an endless coroutine that checks HInput once
 * per frame and increments TapsCount on each input down.
 */
using System.Collections;
using CalsaLio.Statistics.API;
using CalsaLio.Utils;

namespace CalsaLio.Analytics
{
    public class InputAnalyticsModel
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;
        
        /// <summary>
        /// Call once; each call adds another coroutine, so every tap would be counted again.
        /// </summary>
        public void Init()
        {
            CoroutineManager.StartCoroutine(OnUpdate());
        }

        private IEnumerator OnUpdate()
        {
            while (true)
            {
                if (HInput.IsInputDown())
                {
                    lifetimeStatistics.TapsCount++;
                }
             
                yield return null;
            }
        }
    }
}

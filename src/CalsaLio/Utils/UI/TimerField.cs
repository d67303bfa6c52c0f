/*
 * Shows a TimeSpan as hours:minutes:seconds text through HText's SetText.
 */
using System;
using CalsaLio.Strange;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI
{
    [UnityEngine.RequireComponent(typeof(Text))]
    public class TimerField : HText
    {
        public void SetTime(TimeSpan time)
        {
            // Hours come from TotalHours, so a span of 1 day 3:05:09 shows as 27:05:09.
            string str = string.Format(
                "{0:00}:{1:00}:{2:00}",
                (int) time.TotalHours,
                time.Minutes,
                time.Seconds);
            SetText(str);
        }
    }
}

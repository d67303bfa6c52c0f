/*
 * Duration is unscaled time now minus the stored start, so a start of 12.5 and a now of 72.5 give
 * 60. The start-time command must have run first.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Statistics.Commands {
    public class UpdateLastGameDurationCommand : HCommand {
        [Inject]
        private ISessionStatistics sessionStatistics;
        public override void Execute() {
            sessionStatistics.LastGameDuration = Time.unscaledTime - sessionStatistics.LastGameStartTime;
        }
    }
}

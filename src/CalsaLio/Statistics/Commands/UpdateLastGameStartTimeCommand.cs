/*
 * Records the game start as Time.unscaledTime, which keeps counting while timeScale is 0, so
 * paused time is still measured.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Statistics.Commands {
    public class UpdateLastGameStartTimeCommand : HCommand {
        [Inject]
        private ISessionStatistics sessionStatistics;

        public override void Execute() {
            sessionStatistics.LastGameStartTime = Time.unscaledTime;
        }
    }
}

/*
 * Signal with no payload, used as a trigger rather than to carry data.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score {
    public class UpdateBestScoreSignal : HSignal { }
}

/*
 * Contract exposing one read-only float frames-per-second value.
 */
namespace CalsaLio.Development.Implementation.FPS
{
    public interface IFPSCounterModel
    {
        float FPS { get; }
    }
}

/*
 * Contract to show or hide a loader; fullFade is false unless passed.
 */
namespace CalsaLio.AsyncLoader
{
    public interface IAsyncLoaderModel
    {
        void TryShow(bool fullFade = false);
        void TryHide();
    }
}

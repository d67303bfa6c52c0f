/*
 * Lowers the shared loader's request count through TryHide; bound to the ad completion signal.
 */
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class HideAsyncLoaderCommand : HCommand
    {
        [Inject]
        private IAsyncLoaderModel asyncLoader;
        
        public override void Execute()
        {
            asyncLoader.TryHide();
        }
    }
}

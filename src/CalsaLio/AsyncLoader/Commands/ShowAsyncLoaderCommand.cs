/*
 * Raises the shared loader's request count through TryShow with the default, non-full fade.
 */
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class ShowAsyncLoaderCommand : HCommand
    {
        [Inject]
        private IAsyncLoaderModel asyncLoader;
        
        public override void Execute()
        {
            asyncLoader.TryShow();
        }
    }
}

/*
 * Carries the fullFade choice from AsyncLoaderModel.Show into a newly created loader window by
 * setting its fade mode during construction: true gives Full, false gives Fade.
 */
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;

namespace CalsaLio.AsyncLoader
{
    public class AsyncLoaderWindowConstructor : IWindowConstructor<AsyncLoaderWindow>
    {
        private readonly bool fullFade;
        
        #region CONSTRUCTOR

        public AsyncLoaderWindowConstructor(bool fullFade)
        {
            this.fullFade = fullFade;
        }

        #endregion
        
        #region IWindowConstructor

        public void Construct(AsyncLoaderWindow window)
        {
            window.fadeMode = fullFade ? WindowFadeMode.Full : WindowFadeMode.Fade;
        }
        
        #endregion
    }
}

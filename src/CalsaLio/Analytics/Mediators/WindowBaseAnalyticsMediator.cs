/*
 * Base for window mediators that log a close event: on register it subscribes the subclass's
 * LogCloseEvent to the window's OnWindowHide, and on remove it unsubscribes it.
 */
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Analytics.Mediators
{
    public abstract class WindowBaseAnalyticsMediator<T> : HMediator<T> where T : Window
    {
        public override void OnRegister()
        {
            view.OnWindowHide += LogCloseEvent;
        }

        public override void OnRemove()
        {
            view.OnWindowHide -= LogCloseEvent;
        }
        
        protected abstract void LogCloseEvent();
    }
}

/*
 * Callback receiving an IEvent, the ONE_ARGUMENT kind in EventCallbackType.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public delegate void EventCallback(IEvent payload);
}

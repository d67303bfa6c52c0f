/*
 * Callback shapes by argument count, plus NOT_FOUND as a third value.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public enum EventCallbackType
    {
        NO_ARGUMENTS, //EmptyCallback
        ONE_ARGUMENT, //EventCallback
        NOT_FOUND
    }
}

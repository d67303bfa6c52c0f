/*
 * Error categories for a null key, a type mismatch and an invocation failure.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public enum EventDispatcherExceptionType
    {
        EVENT_KEY_NULL,
        EVENT_TYPE_MISMATCH,
        TARGET_INVOCATION
    }
}

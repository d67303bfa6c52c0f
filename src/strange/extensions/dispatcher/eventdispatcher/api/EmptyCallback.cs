/*
 * Parameterless void callback, the NO_ARGUMENTS kind in EventCallbackType.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public delegate void EmptyCallback();
}

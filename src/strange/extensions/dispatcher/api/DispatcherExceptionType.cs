/*
 * Error categories for a missing factory or an illegal callback handler.
 */
namespace strange.extensions.dispatcher.api
{
    public enum DispatcherExceptionType
    {
        NULL_FACTORY,
        ILLEGAL_CALLBACK_HANDLER
    }
}

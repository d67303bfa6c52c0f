/*
 * Error categories for a context lacking its view or mediation binder.
 */
namespace strange.extensions.context.api
{
    public enum ContextExceptionType
    {
        NO_CONTEXT_VIEW,
        NO_MEDIATION_BINDER
    }
}

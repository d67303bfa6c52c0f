/*
 * Context event enum whose only member, START, is valued zero.
 */
namespace strange.extensions.context.api
{
    public enum ContextEvent
    {
        START
    }
}

/*
 * Error categories reported by the command extension.
 */
namespace strange.extensions.command.api
{
    public enum CommandExceptionType
    {
        EXECUTE_OVERRIDE,
        NULL_BINDING,
        BAD_CONSTRUCTOR
    }
}

/*
 * Key enum with a single entry for the command pool.
 */
namespace strange.extensions.command.api
{
    public enum CommandKeys
    {
        COMMAND_POOL
    }
}

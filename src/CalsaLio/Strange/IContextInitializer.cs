/*
 * Contract with a single call that sets up a context.
 */
namespace CalsaLio.Strange
{
    public interface IContextInitializer
    {
        void InitializeContext();
    }
}

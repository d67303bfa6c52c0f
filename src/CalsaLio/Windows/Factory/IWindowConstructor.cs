/*
 * Contract to set up a window; `in T` lets a base-window constructor serve subtypes.
 */
namespace CalsaLio.Windows.Factory
{
    public interface IWindowConstructor<in T> where T : Window
    {
        void Construct(T window);
    }
}

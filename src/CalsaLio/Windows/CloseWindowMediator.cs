/*
 * On click, hides the button's enclosing Window through the injected IWindowModel. A button
 * outside any Window does nothing.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows
{
    public class CloseWindowMediator : HButtonMediator<CloseWindowButton>
    {
        [Inject] private IWindowModel window;

        protected override void OnClick()
        {
            Window parentWindow = view.GetParentWindow();
            if (parentWindow != null)
            {
                window.Hide(parentWindow, true);
            }
        }
    }
}

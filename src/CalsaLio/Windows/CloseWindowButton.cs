/*
 * A button that finds the nearest Window on itself or on an ancestor.
 */
using CalsaLio.Strange;
using UnityEngine.UI;

namespace CalsaLio.Windows
{
    public class CloseWindowButton : HButton
    {
        public Window GetParentWindow()
        {
            return GetComponentInParent<Window>();
        }
    }
}

/*
 * Contract for windows under a shared parent: get the top one, show with an optional delay, or
 * hide the top, a given window, a type, or no argument; destroy defaults to true.
 */
using UnityEngine;

namespace CalsaLio.Windows
{
    public interface IWindowModel
    {
        Transform WindowsParent { get; }
        
        void Init();
        
        Window GetTop();
        void Show(Window window, float delay = 0);
        void HideTopWindow();
        void Hide(Window window, bool destroy = true);
        void Hide<T>();
        void Hide();
    }
}

// Stand-in for the Unity UI Extensions package, written for this project from its caller; not its
// code.
namespace UnityEngine.UI.Extensions
{
    public static class RectTransformExtensions
    {
        // The canvas the UI element is drawn on: the nearest one up its hierarchy.
        public static Canvas GetParentCanvas(this RectTransform rect)
        {
            return rect.GetComponentInParent<Canvas>();
        }
    }
}

/*
 * Holds one two-string callback for vanity item button clicks.
 */
using UnityEngine;
using UnityEngine.Events;

namespace H.Framework.Windows
{
    public class WindowEventsController : MonoBehaviour
    {
        public UnityAction<string, string> onVanityItemButtonClick;
    }
}

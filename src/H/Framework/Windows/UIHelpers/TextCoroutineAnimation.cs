/*
 * A marker component that holds the coroutine currently animating this Text, so a new animation
 * can stop it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace H.Framework.Windows.UIHelpers
{
    [RequireComponent(typeof(Text))]
    public class TextCoroutineAnimation : MonoBehaviour
    {
        public Coroutine currentCoroutine;
    }
}

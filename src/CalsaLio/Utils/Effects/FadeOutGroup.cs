/*
 * Fades the CanvasGroup from its current alpha to zero after delay seconds, on unscaled time. When
 * shouldDestroy is set, it destroys the object once the fade completes.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    [RequireComponent(typeof(CanvasGroup))]
    public class FadeOutGroup : MonoBehaviour
    {
        [SerializeField] private float delay;
        [SerializeField] private float duration;
        [SerializeField] private bool shouldDestroy;

        private void Start()
        {
            var canvasGroup = GetComponent<CanvasGroup>();

            Tweener tween = canvasGroup.DOFade(0, duration).SetDelay(delay).SetUpdate(true);
            if (shouldDestroy == true)
            {
                tween.OnComplete(() => { Destroy(gameObject); });
            }
        }
    }
}

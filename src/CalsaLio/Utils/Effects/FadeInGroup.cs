/*
 * Hides the CanvasGroup at Start, then fades it to fully opaque after delay seconds, on unscaled
 * time so it runs while the game is paused.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    [RequireComponent(typeof(CanvasGroup))]
    public class FadeInGroup : MonoBehaviour
    {
        [SerializeField] private float delay;
        [SerializeField] private float duration;

        private void Start()
        {
            var canvasGroup = GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0;

            canvasGroup.DOFade(1f, duration).SetDelay(delay).SetUpdate(true);
        }
    }
}

/*
 * Bottom-menu button that shows by sliding up to its anchor and scaling in, and hides by sliding
 * down its own height while shrinking. Both run as one DOTween sequence that ignores
 * Time.timeScale. The parent object acts as the anchor: toggling it is how BottomMenuView tells
 * which buttons are on screen.
 */
using DG.Tweening;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuButton : HButton
    {
        private Sequence animationSequence;

        private bool isButtonActive = true;

        public bool IsButtonActive
        {
            get { return isButtonActive; }
            // Setting false hides at once without animation; setting true shows nothing itself, it
            // only lets BottomMenuView show the button on its next state change.
            set 
            { 
                isButtonActive = value;

                if(!isButtonActive)
                    Hide(0f, false);
            }
        }

        public override float Show(float delay = 0f)
        {
            // Killing the previous sequence keeps a running hide from fighting this show over
            // position and scale.
            ResetSequence();

            var rectTransform = GetComponent<RectTransform>();
            animationSequence = DOTween.Sequence();

            animationSequence.Append(rectTransform.DOAnchorPosY(0f, fadeAnimationTime)
                .SetEase(Ease.OutBack));
            animationSequence.Join(rectTransform.DOScale(Vector3.one, fadeAnimationTime).SetEase(Ease.OutBack));

            // The anchor turns on when the sequence starts, after the delay, and the button
            // becomes clickable only when it finishes.
            animationSequence.SetUpdate(true).OnStart(() => SetAnchorActive(true)).OnComplete(() => MyButton.interactable = true).SetDelay(delay);
            return animationSequence.Duration();
        }

        public override float Hide(float delay = 0f, bool shouldAnimate = true)
        {
            ResetSequence();
            // Clicks are blocked from the start of the hide, not only at its end.
            MyButton.interactable = false;

            var rectTransform = GetComponent<RectTransform>();
            animationSequence = DOTween.Sequence();

            animationSequence.Append(rectTransform.DOAnchorPosY(-rectTransform.rect.height, fadeAnimationTime)
                .SetEase(Ease.InBack));
            animationSequence.Join(rectTransform.DOScale(Vector3.zero, fadeAnimationTime).SetEase(Ease.InBack));

            animationSequence.SetUpdate(true).SetDelay(delay);

            // Complete jumps to the hidden end state, so the anchor can be turned off right away
            // and no time is reported.
            if (!shouldAnimate)
            {
                animationSequence.Complete();
                SetAnchorActive(false);
                return 0;
            }

            return animationSequence.Duration();
        }

        private void ResetSequence()
        {
            animationSequence?.Kill();
        }

        public void SetAnchorActive(bool isActive)
        {
            var anchorGameObject = transform.parent.gameObject;
            anchorGameObject.SetActive(isActive);
        }
    }
}

/*
 * Customization button that switches between a default look and a retention-bonus look, tint plus
 * icon, with a shrink, swap, grow animation. isCollected records which look is shown, so asking
 * for the current look again does nothing. The default tint comes from the image on Awake and
 * follows a UIColor on the same object.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI.BottomMenu
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(Image))]
    public class CustomizationButton : BottomMenuButton
    {
        [SerializeField]
        private Image customizationIcon;
        
        private Sprite defaultIcon;
        private Color defaultColor;
        
        [Header("Retention bonus")]
        [SerializeField]
        private Color retentionBonusColor;
        [SerializeField]
        private Sprite retentionBonusIcon;
        
        [SerializeField]
        private float changingStateAnimationDuration = 0.5f;
        
        private Sequence changingStateAnimationSequence;

        private Image buttonImage;
        private Image ButtonImage
        {
            get
            {
                if (buttonImage == null)
                {
                    buttonImage = GetComponent<Image>();
                }

                return buttonImage;
            }
        }

        private bool isCollected;

        public event UnityAction OnEnableView;
        
        protected override void Awake()
        {
            base.Awake();

            // Captured in Awake, before any bonus tint, so switching back restores the image's own
            // colour.
            SetDefaultColor(ButtonImage.color);
            
            var uiColor = GetComponent<UIColor>();
            if (uiColor != null)
			{
                // A later colour change only updates the stored default; the image is repainted on
                // the next switch back.
                uiColor.OnChangeColor += SetDefaultColor;
			}

            defaultIcon = customizationIcon.sprite;
        }

        private void SetDefaultColor(Color color)
        {
            defaultColor = color;
		}

        protected override void OnEnable()
        {
            base.OnEnable();
            // Raised on every enable so the mediator can refresh the look.
            OnEnableView.Dispatch();
        }

        public void SetBonusSecondsLeft(int seconds)
        {
            // Zero seconds left means the bonus can be collected; any other count asks for the
            // default look.
            TrySetBonusToCollect(seconds == 0);
        }

        public void TrySetBonusToCollect(bool isToCollect)
        {
            // Only a change of look animates, so repeated timer calls do not restart the
            // animation.
            if (isToCollect && !isCollected)
            {
                isCollected = true;
                PlayChangingStateAnimation(retentionBonusColor, retentionBonusIcon);
            }
            else if (!isToCollect && isCollected)
            {
                isCollected = false;
                PlayChangingStateAnimation(defaultColor, defaultIcon);
            }
        }

        private void PlayChangingStateAnimation(Color color, Sprite icon)
        {
            // Kill(true) completes the previous sequence before killing it, so its icon, colour
            // and clickability land before the new one starts.
            StopChangingStateAnimation();

            // Shrink and grow each take half: the default 0.5 gives 0.25 seconds each way.
            float animationTime = changingStateAnimationDuration / 2;

            MyButton.interactable = false;

            changingStateAnimationSequence = DOTween.Sequence();
            // The look is swapped in the shrink's OnComplete, while the button is at zero scale.
            changingStateAnimationSequence.Append(transform.DOScale(Vector3.zero, animationTime)
                .SetEase(Ease.InBack).OnComplete(() => SetView(color, icon)));
            changingStateAnimationSequence.Append(transform.DOScale(Vector3.one, animationTime)
                .SetEase(Ease.OutBack).OnComplete(() => MyButton.interactable = true));

            changingStateAnimationSequence.Play();
        }

        private void SetView(Color color, Sprite icon)
        {
            ButtonImage.color = color;
            customizationIcon.sprite = icon;
        }

        private void StopChangingStateAnimation()
        {
            if (changingStateAnimationSequence != null)
            {
                changingStateAnimationSequence.Kill(true);
                changingStateAnimationSequence = null;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            var uiColor = GetComponent<UIColor>();
            if (uiColor != null)
            {
                // Removes the handler added in Awake so UIColor stops calling into a destroyed
                // button.
                uiColor.OnChangeColor -= SetDefaultColor;
            }
        }
    }
}

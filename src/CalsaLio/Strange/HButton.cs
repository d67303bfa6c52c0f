/*
 * Scales a button in and out with DOTween and forwards its clicks to a delegate. Show and Hide
 * animate the transform between zero and full size and set the Button's interactable flag. Pointer
 * down and up play a hold pulse only while the button is interactable. Clicks pass from onClick
 * through ClickHandler to OnClick.
 */
using DG.Tweening;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    [RequireComponent(typeof(Button))]
    public class HButton : View, IPointerDownHandler, IPointerUpHandler
    {
        private Button myButton;

        public Button MyButton
        {
            get { return myButton == null ? myButton = GetComponent<Button>() : myButton; }
        }

        public UnityAction OnClick;
        
        [SerializeField] protected float fadeAnimationTime = 0.5f;
        [SerializeField] private float holdAnimationTime = 0.15f;
        [SerializeField] private float holdAnimationScale = 1.1f;

        protected virtual void OnEnable()
        {
            MyButton.onClick.AddListener(ClickHandler);
        }

        protected virtual void OnDisable()
        {
            MyButton.onClick.RemoveListener(ClickHandler);
        }

        private void ClickHandler()
        {
            OnClick.Dispatch();
        }

        public virtual float Show(float delay = 0f)
        {
            gameObject.SetActive(true);

            // Stops the running tween without completing it, so an earlier Hide cannot deactivate
            // the object after this Show begins.
            transform.DOKill(false);
            Tween tween = ScaleAnimating(Vector3.one, fadeAnimationTime)
                .SetDelay(delay)
                .OnComplete(() => MyButton.interactable = true)
                .SetEase(Ease.OutBack);
            // The duration leaves out the delay: with a delay of 0.2 and the default 0.5, this
            // returns 0.5.
            return tween.Duration(true);
        }

        public float Hide(bool shouldAnimate)
        {
            return Hide(0f, shouldAnimate);
        }
        
        public virtual float Hide(float delay = 0f, bool shouldAnimate = true)
        {
            // Cleared first so the pointer handlers ignore presses while the button shrinks.
            MyButton.interactable = false;

            transform.DOKill(false);
            Tween tween = ScaleAnimating(Vector3.zero, fadeAnimationTime)
                .SetDelay(delay)
                .OnComplete(() => { gameObject.SetActive(false); })
                .SetEase(Ease.InBack);

            if (!shouldAnimate)
            {
                // Jumps to the end at once, which runs OnComplete and deactivates the object
                // within this call.
                tween.Complete();
            }

            return tween.Duration(true);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (MyButton.interactable == false)
            {
                return;
            }

            ScaleAnimating(Vector3.one * holdAnimationScale, holdAnimationTime)
                .SetEase(Ease.OutBack);
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (MyButton.interactable == false)
            {
                return;
            }

            ScaleAnimating(Vector3.one, holdAnimationTime)
                .SetEase(Ease.InBack);
        }

        private Tween ScaleAnimating(Vector3 scale, float duration)
        {
            // Unscaled time keeps the animation running while Time.timeScale is zero.
            return transform.DOScale(scale, duration)
                .SetUpdate(true);
        }
    }
}

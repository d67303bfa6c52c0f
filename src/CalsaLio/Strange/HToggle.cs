/*
 * Drives a sliding on/off switch built on a Unity Toggle. Value changes reach ClickHandler, which
 * dispatches OnClick and slides the handle between 5% and 95% of the parent width while briefly
 * shrinking it. Holding the pointer starts a per-frame coroutine. While the touch is outside the
 * toggle, that coroutine sets the value by which side of the centre the touch is on.
 */
using DG.Tweening;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    [RequireComponent(typeof(Toggle))]
    public class HToggle : View, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// Needs at least two children: the first is shown when the value is on, the second when it
        /// is off.
        /// </summary>
        [SerializeField] private RectTransform handle;
        /// <summary>
        /// Swaps the sides, so on sits on the left and off on the right.
        /// </summary>
        [SerializeField] private bool inverted;
    
        private Toggle toggle;

        private Coroutine inputCoroutine;
        private bool isInputInsideToggle;
        private float handleMoveDuration = 0.2f;

        private Toggle Toggle
        {
            get { return toggle != null ? toggle : toggle = GetComponent<Toggle>(); }
        }

        protected override void Awake()
        {
            // Both x anchors start at the centre and are later moved together, so a single anchor
            // point places the handle and it keeps its own width.
            handle.anchorMin = new Vector2(0.5f, handle.anchorMin.y);
            handle.anchorMax = new Vector2(0.5f, handle.anchorMax.y);
            
            base.Awake();
        }

        public void Setup(bool value)
        {
            // On an enabled toggle, assigning a different value also runs ClickHandler through
            // onValueChanged, so OnClick is dispatched as well.
            Toggle.isOn = value;
            MoveToggle(value, false);
        }

        void OnEnable()
        {
            Toggle.onValueChanged.AddListener(ClickHandler);
        }

        void OnDisable()
        {
            Toggle.onValueChanged.RemoveListener(ClickHandler);
        }
        
        public event UnityAction<bool> OnClick;

        void ClickHandler(bool value)
        {
            OnClick.Dispatch(value);
            MoveToggle(value, true);
        }

        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            handle.DOScale(1.3f, 0.2f).SetUpdate(true);
            StartInputCoroutine();
        }

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            handle.DOScale(1.0f, 0.2f).SetUpdate(true);
            StopInputCoroutine();
        }
        
        private void StartInputCoroutine()
        {
            // Stops any earlier poll first, so only one coroutine runs at a time.
            StopInputCoroutine();
            
            inputCoroutine = StartCoroutine(ProcessInput());
        }

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            isInputInsideToggle = true;
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            isInputInsideToggle = false;
        }

        private System.Collections.IEnumerator ProcessInput()
        {
            Transform toggleTransform = transform;
            while (HInput.IsInputPressed() == true)
            {
                if (isInputInsideToggle == false)
                {
                    // Worked case, not inverted and off: a touch right of the centre gives true !=
                    // false, so the value flips on. On the next frame true != true, so nothing
                    // more changes. With inverted set, the expected side is mirrored.
                    bool shouldChange = (HInput.GetInputPosition().x >= toggleTransform.position.x) != (inverted ? !toggle.isOn : toggle.isOn);
                    if (shouldChange == true)
                    {
                        toggle.isOn = !toggle.isOn;
                    }
                }

                yield return null;
            }

            inputCoroutine = null;
        }

        private void StopInputCoroutine()
        {
            if (inputCoroutine != null)
            {
                StopCoroutine(inputCoroutine);
                inputCoroutine = null;
            }
        }

        private void MoveToggle(bool value, bool useAnimation)
        {
            bool endState = value;
            if (inverted == true)
            {
                endState = !endState;
            }

            // Example: value on with inverted set gives endState false, so both x anchors go to
            // 0.05.
            float endValue = endState ? 0.95f : 0.05f;
            Sequence moveSequence = MoveSequence(endValue).SetEase(Ease.InCubic).OnComplete(() => { MoveComplete(value); }).Play();
            Sequence scaleSequence = ScaleSequence();
            
            if (useAnimation == false)
            {
                // Jumping to the end runs the OnComplete callback now, so the child visibility
                // updates without waiting a frame.
                moveSequence.Complete(true);
                scaleSequence.Complete(true);
            }
            else
            {
                moveSequence.Play();
                scaleSequence.Play();
            }
        }
        
        private void MoveComplete(bool value)
        {
            // Uses the value, not the mirrored endState, so the first child always means on in
            // either layout.
            handle.GetChild(0).gameObject.SetActive(value);
            handle.GetChild(1).gameObject.SetActive(!value);
        }

        private Sequence MoveSequence(float endValue)
        {
            Sequence sequence = DOTween.Sequence();
            
            sequence.Insert(0f, handle.DOAnchorMin(new Vector2(endValue, handle.anchorMin.y), handleMoveDuration));
            sequence.Insert(0f, handle.DOAnchorMax(new Vector2(endValue, handle.anchorMax.y), handleMoveDuration));
            
            sequence.SetUpdate(true);
            
            return sequence;
        }

        private Sequence ScaleSequence()
        {
            Sequence sequence = DOTween.Sequence();

            // With the 0.2 move time, the steps last 0.03, 0.14 and 0.03 seconds: shrink to 0.7,
            // hold, then grow back, so the pulse ends with the slide.
            sequence.Append(handle.DOScale(0.7f, handleMoveDuration * 0.15f));
            sequence.Append(handle.DOScale(0.7f, handleMoveDuration * 0.7f));
            sequence.Append(handle.DOScale(1.0f, handleMoveDuration * 0.15f));

            sequence.SetUpdate(true);
            
            return sequence;
        }
    }
}

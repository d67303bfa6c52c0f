/*
 * Plays a timed reward animation for a currency bonus. The window fades in, the amount label and
 * currency icon pop up, and the info graphics fade out. A random number of bursts then scatter
 * copies of the currency sprite, and the window fades out again. Build stores the sprite and
 * visuals config and resets the view, so it has to run before the window is shown. OnShow then
 * starts the Animate coroutine, which chains the steps in order, and all tweens and waits run on
 * unscaled real time.
 */
using System.Collections;
using DG.Tweening;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Graphic = UnityEngine.UI.Graphic;
using Image = UnityEngine.UI.Image;
using Random = UnityEngine.Random;

namespace CalsaLio.Economy.Currency.Bonus
{
    public class CurrencyBonusWindow : Window
    {
        /// <summary>
        /// Raised after the final fade-out completes; the mediator hides the window in response.
        /// </summary>
        public event UnityAction OnFinishAnimation;
        /// <summary>
        /// Raised once the fade-in has finished, before the amount pops up.
        /// </summary>
        public event UnityAction OnStartAnimation;
        /// <summary>
        /// Raised once per burst, just before its objects spawn, so a burst count of zero means it
        /// never fires.
        /// </summary>
        public event UnityAction OnExplode;
        
        private Sprite currencySprite;
        /// <summary>
        /// Supplies every duration, count and radius the animation reads; null until Build runs.
        /// </summary>
        private CurrencyBonusVisualsConfig animationParameters;
        
        /// <summary>
        /// Cached in Awake; sizes the burst area and parents every spawned effect and object.
        /// </summary>
        private RectTransform windowTransform;

        [Header("Info fields")] 
        [SerializeField]
        private Graphic[] infoGraphics;
        [SerializeField]
        private Image infoIcon;
        [SerializeField]
        private Text amountField;

        [Header("Explosion")] 
        [SerializeField]
        private GameObject explosionEffectPrefab;
        [SerializeField]
        private Image explosionObjectPrefab;

        protected override void Awake()
        {
            base.Awake();
            windowTransform = GetComponent<RectTransform>();
        }

        public void Build(int amount, Sprite currencySprite, CurrencyBonusVisualsConfig animationParameters)
        {
            this.currencySprite = currencySprite;
            this.animationParameters = animationParameters;

            // Hides the window and shrinks the label and icon to zero, so the pop-in starts from
            // nothing.
            SetViewToStartingState(amount);
        }

        /// <summary>
        /// The window's fade in and out is done by Animate through the CanvasGroup instead.
        /// </summary>
        protected override IWindowAnimation GetAnimation()
        {
            return new EmptyWindowAnimation();
        }

        protected override void OnShow()
        {
            StartCoroutine(Animate());
        }

        private void SetViewToStartingState(int amount)
        {
            // Stays fully transparent until AnimateFade(1) runs.
            CanvasGroup.alpha = 0.0f;
            infoIcon.sprite = currencySprite;
            infoIcon.transform.localScale = Vector3.zero;
            // Formats the amount with a plus sign, for example 25 becomes "+25".
            amountField.text = $"+{amount:0}";
            amountField.transform.localScale = Vector3.zero;
        }

        private IEnumerator Animate()
        {
            // Each yield of a nested enumerator waits for that step to finish before the next
            // begins.
            yield return AnimateFade(1);
            OnStartAnimation.Dispatch();
            yield return AnimateText();
            yield return AnimateExplosion();
            yield return AnimateFade(0);
            OnFinishAnimation.Dispatch();
        }

        private IEnumerator AnimateFade(float fadeValue)
        {
            // SetUpdate(true) runs the tween on unscaled time, matching the real-time wait below,
            // so it still plays when the game's time scale is zero.
            CanvasGroup.DOFade(fadeValue, animationParameters.fadeTime).SetUpdate(true);
            yield return new WaitForSecondsRealtime(animationParameters.fadeTime);
        }

        private IEnumerator AnimateText()
        {
            var sequence = DOTween.Sequence();
            // The label and icon scale from zero to full size together, with an overshooting
            // OutBack ease.
            sequence.Append(amountField.transform.DOScale(Vector3.one, animationParameters.infoFadeInDuration).SetEase(Ease.OutBack));
            sequence.Join(infoIcon.transform.DOScale(Vector3.one, animationParameters.infoFadeInDuration).SetEase(Ease.OutBack));
            // These fades carry a delay of infoShowDuration and last fadeTime each.
            sequence.Append(infoGraphics[0].DOFade(0.0f, animationParameters.fadeTime)
                .SetDelay(animationParameters.infoShowDuration));

            foreach (var infoGraphic in infoGraphics)
            {
                sequence.Join(infoGraphic.DOFade(0.0f, animationParameters.fadeTime)
                    .SetDelay(animationParameters.infoShowDuration));
            }
            
            sequence.SetUpdate(true).Play();
            // The coroutine waits only the scale-in duration, so the burst step can begin while
            // the rest of this sequence is still running.
            yield return new WaitForSecondsRealtime(animationParameters.infoFadeInDuration);
        }

        private IEnumerator AnimateExplosion()
        {
            // A count of zero or less skips the loop, so no bursts and no OnExplode events occur.
            var explosionsLeft = animationParameters.explosionsCount.GetRandomValue();

            while (explosionsLeft > 0)
            {
                OnExplode.Dispatch();
                MakeSingleExplosion();

                explosionsLeft--;
                
                // A fresh random delay is waited after every burst, including the last one before
                // the fade-out.
                yield return new WaitForSecondsRealtime(animationParameters.delaysBetweenExplosions.GetRandomValue());
            }
        }

        private void MakeSingleExplosion()
        {
            // Radius and object count are drawn once per burst, so all objects in one burst share
            // the same maximum travel distance.
            var radius = animationParameters.explosionsRadius.GetRandomValue();
            var objectsCount = animationParameters.objectsPerExplosion.GetRandomValue();

            var explosionCenter = GetExplosionCenter();
            SpawnExplosionEffect(explosionCenter);
            
            for (var i = 0; i < objectsCount; i++)
            {
                var explosionObject = SpawnExplosionObject(explosionCenter);
                AnimateExplosionObject(explosionObject, radius);
            }
        }

        private Vector3 GetExplosionCenter()
        {
            //We need to divide rect by 4 not by 2 because with rect.width / 2 we will get the full image,
            //but we need a half of this image (hence division by 2)
            //And because our transform has the point of origin in the center (unlike the rect that has it in the corner),
            //we need to divide again
            var xRange = windowTransform.rect.width / 4.0f;
            var yRange = windowTransform.rect.height / 4.0f;
            // For an 800 by 600 rect, the center is drawn from x in -200..200 and y in -150..150
            // around the window's local origin.
            return new Vector3(Random.Range(-xRange, xRange), Random.Range(-yRange, yRange));
        }

        private void SpawnExplosionEffect(Vector3 spawnPoint)
        {
            // The effect is parented to the window, so its local position is in the same space as
            // the computed center.
            var explosionEffect = Instantiate(explosionEffectPrefab, windowTransform);
            var effectTransform = explosionEffect.GetComponent<RectTransform>();
            effectTransform.localPosition = spawnPoint;
        }

        private GameObject SpawnExplosionObject(Vector3 spawnPoint)
        {
            var explosionObject = Instantiate(explosionObjectPrefab, windowTransform);
            // Each scattered object shows the same currency sprite as the info icon.
            explosionObject.sprite = currencySprite;
            var objTransform = explosionObject.GetComponent<RectTransform>();
            objTransform.localPosition = spawnPoint;
            return explosionObject.gameObject;
        }

        private void AnimateExplosionObject(GameObject explosionObject, float radius)
        {
            // The destination is an offset, applied as a blendable relative move from the spawn
            // point.
            var destination = GetPointInCircle(radius);
            var animationTime = animationParameters.explosionDuration.GetRandomValue();
            var sequence = DOTween.Sequence();
            // With an animationTime of 1 s, the move lasts 0.2 s and the fade lasts 0.1 s.
            sequence.Append(
                explosionObject.GetComponent<RectTransform>()
                    .DOBlendableLocalMoveBy(destination, animationTime * 0.2f)
            );
            sequence.Append(
                explosionObject.GetComponent<Image>()
                    .DOFade(0.0f, animationTime * 0.1f).SetDelay(animationTime)
            );
            // Uses unscaled time like the other tweens, so the scatter plays even when the time
            // scale is zero.
            sequence.SetUpdate(true);
        }

        private Vector3 GetPointInCircle(float radius)
        {
            // Angle and distance are drawn independently; for example, angle 0° with distance 40
            // gives (40, 0, 0).
            var angle = Mathf.Deg2Rad * Random.Range(0.0f, 360.0f);
            var distance = Random.Range(0.0f, radius);
            var xPoint = distance * Mathf.Cos(angle);
            var yPoint = distance * Mathf.Sin(angle);

            return new Vector3(xPoint, yPoint, 0);
        }
    }
}

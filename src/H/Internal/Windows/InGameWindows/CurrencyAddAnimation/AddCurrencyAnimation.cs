/*
 * Plays a full-screen reward sequence that counts a currency total up from its old value to its
 * new one. Play sets up the texts and fonts, pre-spawns a pool of coin icons and one explosion
 * object per burst, then starts a coroutine. The coroutine fades in the background, pops the
 * "+amount" text and fires the bursts one after another. Each burst hands pooled coins to
 * CurrencyAnimationIcon, whose start and end callbacks shrink the centre icon and raise the top
 * counter. When a landing coin finds every pooled icon inactive, FinishAnimation shows the exact
 * total, fades out, runs the caller's callback and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using H.Common;
using H.Framework;
using H.Framework.Interstitial;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace H.Internal.Windows.InGameWindows.CurrencyAddAnimation
{
    /// <summary>
    /// Inputs for one Play call: the sprite shown on every coin, the starting total, the amount
    /// added, an optional font for the two counter texts and an optional completion callback.
    /// </summary>
    public struct AnimParams
    {
        public Sprite currencyIcon;
        public long beforeAddCurrency;
        public int toAddCurrency;
        public UnityAction onCompleteAction;
        public Font font;

        public AnimParams(Sprite icon, long currencyBeforeAdd, int currencyToAdd, Font fontToUse,
            UnityAction onComplete)
        {
            currencyIcon = icon;
            beforeAddCurrency = currencyBeforeAdd;
            toAddCurrency = currencyToAdd;
            onCompleteAction = onComplete;
            font = fontToUse;
        }

        /// <summary>
        /// Leaves the callback and font null, so no callback runs and the counter texts keep
        /// whatever font TrySetFont applied.
        /// </summary>
        public AnimParams(Sprite icon, long currencyBeforeAdd, int currencyToAdd)
        {
            currencyIcon = icon;
            beforeAddCurrency = currencyBeforeAdd;
            toAddCurrency = currencyToAdd;
            onCompleteAction = null;
            font = null;
        }
    }

    public class AddCurrencyAnimation : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup rotators;

        [Header("top")]
        [SerializeField]
        private Text topCurrencyText;

        [SerializeField]
        private Image topCurrencyImage;

        [Header("center")]
        [SerializeField]
        private Text centerCurrencyText;

        [SerializeField]
        private Image centerCurrencyImage;

        [Space(10)]
        [SerializeField]
        private CanvasGroup middleGroup;

        [SerializeField]
        private CanvasGroup bgGroup;

        [SerializeField]
        private ExplodeAnimation explodeAnimation;

        [SerializeField]
        private CurrencyFlash flash;

        [SerializeField]
        private CurrencyAnimationIconProvider currencyAnimationIconProvider;

        [Header("Create with context menu")]
        [SerializeField]
        private CurrencyAnimationParameters parameters;

        /// <summary>
        /// Holds one instance per burst, filled by SpawnExplosions and indexed by burst number in
        /// Explode.
        /// </summary>
        private List<ExplodeAnimation> explodeAnimations = new List<ExplodeAnimation>();
        /// <summary>
        /// Currency credited per landing coin: toAddCurrency divided by the total coin count, so
        /// 100 spread over 15 coins gives about 6.67.
        /// </summary>
        private float iconValue;
        /// <summary>
        /// Running counter shown in the top text; it is a float so fractional per-coin shares add
        /// up, and it is rounded for display.
        /// </summary>
        private float value;
        private int maxExplosions = 10;
        /// <summary>
        /// Total coins across all bursts; it is also the number of start callbacks needed to shrink
        /// the centre icon to zero.
        /// </summary>
        private int amount;
        private long endValue;
        /// <summary>
        /// Shake tween on the top icon, created on the first landing only so that later hits do not
        /// stack shakes.
        /// </summary>
        private Tweener topCoinTween;
        private UnityAction onCompleteAction;
        /// <summary>
        /// Reads the config on every access and clamps the burst count to between 1 and
        /// maxExplosions (10).
        /// </summary>
        private int ExplosionsCount => Mathf.Clamp(Config.CurrencyAdExplosionsCount, 1, maxExplosions);
        private InterstitialConfig Config => CalsaLio.Config.GetConfig<InterstitialConfig>();

        [ContextMenu("Create Parameters")]
        private void CreateParameters()
        {
            parameters = CurrencyAnimationParameters.Create();
        }

        public void Play(AnimParams animParams)
        {
            SetupAnimation(animParams);
            // Sizes the pool for the case where every burst draws the maximum; the provider caps
            // the pool at 100, so 15 per burst times 10 bursts still creates 100 icons.
            int maxCoinsCount = Config.CurrencyAdMaxCoinsPerExplosion * ExplosionsCount;
            currencyAnimationIconProvider.SpawnIcons(maxCoinsCount);
            SpawnExplosions();
            StartCoroutine(StartAnimation(animParams.currencyIcon, animParams.toAddCurrency));
        }

        private void SetupAnimation(AnimParams animParams)
        {
            // WaitForSeconds and DOTween's default tweens run on scaled time, so a time scale of
            // zero would freeze the whole sequence.
            Time.timeScale = 1;
            topCurrencyImage.sprite = animParams.currencyIcon;
            centerCurrencyImage.sprite = animParams.currencyIcon;
            onCompleteAction = animParams.onCompleteAction;
            // Background and rotators start invisible; StartAnimation fades them in.
            bgGroup.alpha = 0;
            rotators.alpha = 0;
            // Runs before the explicit font below, so animParams.font wins for the two counter
            // texts while the other child texts keep the game font.
            TrySetFont();
            value = animParams.beforeAddCurrency;
            // Exact final total, computed in long arithmetic so FinishAnimation can overwrite any
            // float drift in value.
            endValue = animParams.beforeAddCurrency + animParams.toAddCurrency;
            amount = 0;
            gameObject.SetActive(true);

            if (animParams.font != null)
            {
                centerCurrencyText.font = animParams.font;
                topCurrencyText.font = animParams.font;
            }

            centerCurrencyText.text = $"+{animParams.toAddCurrency}";
            topCurrencyText.text = animParams.beforeAddCurrency.ToString();
        }

        private void TrySetFont()
        {
            // Hides the gameplay interface as a side effect before asking it for its font; a null
            // font leaves the texts unchanged.
            HCommon.GameplayInterface.Hide();
            Font gameFont = HCommon.GameplayInterface.GetGameFont();

            if (gameFont != null)
            {
                SetFontForAllTexts(gameFont);
            }
        }

        private void SetFontForAllTexts(Font font)
        {
            // The true argument includes texts on inactive children, so texts that are shown later
            // also get the font.
            Text[] texts = GetComponentsInChildren<Text>(true);

            foreach (Text text in texts)
            {
                text.font = font;
            }
        }

        private void SpawnExplosions()
        {
            for (int i = 0; i < ExplosionsCount; i++)
            {
                ExplodeAnimation explosion = Instantiate(explodeAnimation);
                explosion.transform.SetParent(transform);
                explodeAnimations.Add(explosion);
            }
        }

        private IEnumerator StartAnimation(Sprite currencyIcon, int toAddCurrency)
        {
            bgGroup.DOFade(1, parameters.fadeInTime);
            yield return new WaitForSeconds(parameters.fadeInTime);

            rotators.DOFade(1, parameters.center.rotatorsFadeInTime);
            PlaySFX(parameters.coinAwardClip);
            yield return AnimateCenterText();

            int[] explosionCoins = new int[ExplosionsCount];

            // Random.Range with ints excludes the upper bound, so each burst gets from
            // CurrencyAdMinCoinsPerExplosion up to one less than CurrencyAdMaxCoinsPerExplosion
            // coins.
            for (int i = 0; i < ExplosionsCount; i++)
            {
                int randExplosionCoinsCount = Random.Range(Config.CurrencyAdMinCoinsPerExplosion, Config.CurrencyAdMaxCoinsPerExplosion);
                explosionCoins[i] = randExplosionCoinsCount;
                amount += randExplosionCoinsCount;
            }

            // Computed only after all bursts are drawn, because the per-coin share needs the final
            // total; with 100 to add and draws of 4, 5 and 6, amount is 15.
            iconValue = (float)toAddCurrency / amount;

            // Bursts run one after another, each waiting explosionInterval before the next one
            // starts.
            for (int i = 0; i < ExplosionsCount; i++)
            {
                yield return MakeExplosion(currencyIcon, i, explosionCoins[i]);
            }
        }

        private IEnumerator AnimateCenterText()
        {
            middleGroup.DOFade(1, parameters.center.text.showTime);
            Transform centerTextTransform = centerCurrencyText.transform;
            centerTextTransform.localScale = Vector3.one * parameters.center.text.startScale;
            // The text scales from startScale to normal size, and FadeOutRotators starts once it
            // settles.
            centerTextTransform.DOScale(Vector3.one, parameters.center.text.showTime)
                .SetEase(parameters.center.text.ease)
                .OnComplete(FadeOutRotators);

            // No burst begins until the pop and the pause after it have both passed.
            float waitTime = parameters.center.text.showTime + parameters.center.text.afterShowDelay;

            yield return new WaitForSeconds(waitTime);
        }

        private void FadeOutRotators()
        {
            rotators.DOFade(0, parameters.center.rotatorsFadeOutTime);
        }

        private IEnumerator MakeExplosion(Sprite currencyIcon, int explosionIndex, int coinsCount)
        {
            Vector2 randPosition = RandExplosionPosition(parameters);
            Explode(randPosition, explosionIndex);

            // May return fewer coins than asked, or none, when the pool has too few inactive
            // icons; the burst then carries fewer coins.
            List<CurrencyAnimationIcon> coins = currencyAnimationIconProvider.GetCoins(coinsCount);
            // Coins fly to the top icon's world position, read once per burst.
            Vector3 endPosition = topCurrencyImage.transform.position;

            foreach (CurrencyAnimationIcon coin in coins)
            {
                coin.Init(parameters, currencyIcon, randPosition, endPosition, OnCurrencyIconStart,
                    OnCurrencyIconEndPath);
            }

            yield return new WaitForSeconds(parameters.explosion.explosionInterval);
        }

        /// <summary>
        /// Maps the configured screen fractions to pixels: with a 1080-pixel width and
        /// positionPercentX of (0.2, 0.8), x is drawn from 216 to 864, and Lerp clamps fractions
        /// outside 0..1.
        /// </summary>
        private Vector2 RandExplosionPosition(CurrencyAnimationParameters parameters)
        {
            CurrencyAnimationParameters.ExplosionParameters ep = parameters.explosion;

            return new Vector2(
                Random.Range(Mathf.Lerp(0, Screen.width, ep.positionPercentX.x),
                    Mathf.Lerp(0, Screen.width, ep.positionPercentX.y)),
                Random.Range(Mathf.Lerp(0, Screen.height, ep.positionPercentY.x),
                    Mathf.Lerp(0, Screen.height, ep.positionPercentY.y)));
        }

        private void Explode(Vector3 position, int index)
        {
            ExplodeAnimation explode = explodeAnimations[index];
            explode.Explode(position, parameters);
            PlaySFX(parameters.explodeCoinsClip);
        }

        /// <summary>
        /// Each coin that starts flying removes 1/amount of the centre icon's scale, so with amount
        /// 4 the scale goes 1, 0.75, 0.5, 0.25, 0 as the coins leave.
        /// </summary>
        private void OnCurrencyIconStart()
        {
            centerCurrencyImage.transform.localScale -= Vector3.one / amount;

            // Once the last coin has left, the plus text grows to five times its size while the
            // middle group fades out over one second.
            if (centerCurrencyImage.transform.localScale == Vector3.zero)
            {
                centerCurrencyText.rectTransform.DOScale(5, 1);
                middleGroup.DOFade(0, 1);
            }
        }

        private void OnCurrencyIconEndPath()
        {
            // Adds one coin's share; after all coins the sum is close to the true total, which
            // FinishAnimation then shows exactly.
            value += iconValue;
            topCurrencyText.text = $"{value:0}";
            flash.OnCoinHit();
            PlaySFX(parameters.coinCollectClip);

            const float duration = 5;
            const float strength = 1;
            const int vibrato = 10;
            const float randomness = 90;

            // Later hits leave the running shake alone.
            if (topCoinTween == null)
            {
                topCoinTween =
                    topCurrencyImage.rectTransform.DOShakeScale(duration, strength, vibrato, randomness);
            }

            // Each icon deactivates itself before calling this, so the last landing sees the whole
            // pool inactive and starts the finish.
            if (currencyAnimationIconProvider.AllDisabled())
            {
                StartCoroutine(FinishAnimation());
            }
        }

        private IEnumerator FinishAnimation()
        {
            // Replaces the rounded float counter with the exact long total.
            topCurrencyText.text = endValue.ToString();

            if (topCoinTween != null)
            {
                // Completing the tween jumps the shake to its end state, so the icon is left at
                // its final scale.
                topCoinTween.Complete();
            }

            bgGroup.DOFade(0, parameters.fadeOutTime);
            yield return new WaitForSeconds(parameters.fadeOutTime);
            // The object is hidden first, then the caller's callback runs, then the object is
            // destroyed along with the explosion instances parented to it.
            gameObject.SetActive(false);

            if (onCompleteAction != null)
            {
                onCompleteAction();
            }

            Destroy(gameObject);
        }

        private void PlaySFX(AudioClip clip)
        {
            HCommon.Audio.PlaySFX(clip);
        }
    }
}

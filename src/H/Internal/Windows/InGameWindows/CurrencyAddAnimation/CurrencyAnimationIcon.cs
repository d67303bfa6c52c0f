/*
 * Animates one pooled coin from a burst point to a target in two curved legs. Init places the
 * coin, randomizes its rotation and sets its sprite, then queues a DOTween sequence. After a
 * random delay the coin becomes active and bends out to a random point near the burst, then curves
 * on to the target with an accelerating ease. The start of the first leg and the end of the second
 * call the callbacks passed to Init, which the owning animation uses to count coins.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace H.Internal.Windows.InGameWindows.CurrencyAddAnimation
{
    public class CurrencyAnimationIcon : MonoBehaviour
    {
        private RectTransform rectTransform;
        private CurrencyAnimationParameters parameters;
        private UnityAction onStartPath;
        private UnityAction onEndPath;

        private void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
        }

        public void Init(CurrencyAnimationParameters parameters, Sprite currencyIcon, Vector3 spawnPosition,
            Vector3 endPosition, UnityAction onStartPath, UnityAction onEndPath)
        {
            this.parameters = parameters;
            this.onStartPath = onStartPath;
            this.onEndPath = onEndPath;
            // Spawn is a world position; the tweens below work in the parent's local space.
            rectTransform.position = spawnPosition;
            RandRotation();
            SetupSprite(currencyIcon);
            StartMoveSequence(spawnPosition, endPosition);
        }

        private void RandRotation()
        {
            // Int Random.Range gives a whole angle from 0 to 359.
            rectTransform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
        }

        private void SetupSprite(Sprite currencyIcon)
        {
            Image image = GetComponentInChildren<Image>();

            if (image != null)
            {
                image.sprite = currencyIcon;
            }
        }

        private void StartMoveSequence(Vector3 spawnPosition, Vector3 endPosition)
        {
            // DOLocalPath takes local coordinates, so the world spawn point is converted through
            // the parent.
            Vector3 start = transform.parent.InverseTransformPoint(spawnPosition);
            Vector2 randPosition = RandomPositionAround(start, parameters.coins.maxDistance);
            Sequence moveSequence = DOTween.Sequence();
            // The random start delay spreads the coins out; each icon stays inactive and hidden
            // until its first leg starts.
            float randomFirstPathMaxDelay = Random.Range(0.0f, parameters.coins.firstPathMaxDelay);
            moveSequence.SetDelay(randomFirstPathMaxDelay);
            moveSequence.Append(TweenMoveToRandPosition(randPosition));
            moveSequence.Append(TweenMoveToTarget(randPosition, endPosition));
        }

        private Vector2 RandomPositionAround(Vector3 spawnPosition, float distance)
        {
            // insideUnitCircle gives a point up to distance away from the spawn point, including
            // the spawn point itself.
            return (Vector2)spawnPosition + Random.insideUnitCircle * distance;
        }

        private Tweener TweenMoveToRandPosition(Vector2 randPosition)
        {
            Vector3 startPosition = rectTransform.localPosition;
            // The path bends through a midpoint pushed sideways, and CatmullRom draws a smooth
            // curve through both points.
            Vector2 middleRandPosition = GetMiddleRandPerpendicularPosition(startPosition, randPosition);
            Vector3 middePosition = middleRandPosition;
            Vector3 randTargetPosition = randPosition;

            return rectTransform
                .DOLocalPath(new[] { middePosition, randTargetPosition }, parameters.coins.firstPathTime,
                    PathType.CatmullRom, PathMode.TopDown2D)
                .SetEase(parameters.coins.firstPathEase)
                .OnStart(OnCoinStart);
        }

        private void OnCoinStart()
        {
            const float rotateTime = 0.5f;
            // The coin spins by up to 500 degrees as it flies out.
            rectTransform.DORotate(new Vector3(0, 0, Random.Range(0.0f, 500.0f)), rotateTime);
            // Activation happens here rather than in Init, so the icon appears only when its
            // flight starts.
            gameObject.SetActive(true);

            if (onStartPath != null)
            {
                onStartPath();
            }
        }

        private Tweener TweenMoveToTarget(Vector3 randPosition, Vector3 endPosition)
        {
            Vector3 localEndPosition = transform.parent.InverseTransformPoint(endPosition);
            Vector2 middleRandPosition = GetMiddleRandPerpendicularPosition(randPosition, localEndPosition);
            Vector3 middePosition = middleRandPosition;

            // Each coin gets its own duration, so arrivals are spread out; InQuint keeps the coin
            // slow at first and fast into the target.
            float randTime = Random.Range(parameters.coins.secondPathMinTime, parameters.coins.secondPathMaxTime);

            return rectTransform
                .DOLocalPath(new[] { middePosition, localEndPosition }, randTime, PathType.CatmullRom,
                    PathMode.TopDown2D)
                .SetEase(Ease.InQuint)
                .SetDelay(Random.Range(0.0f, parameters.coins.secondPathMaxDelay))
                .OnComplete(OnCoinEndMove);
        }

        private Vector2 GetMiddleRandPerpendicularPosition(Vector2 start, Vector2 end)
        {
            // Example: start (0,0) and end (100,0) give midpoint (50,0); the cross product with
            // forward gives direction (0,-1), and the offset is up to 25% of the length, so the
            // result is (50, y) with y from -25 to 25. If start equals end, the direction is zero
            // and the midpoint itself is returned.
            Vector2 middlePoint = Vector2.Lerp(start, end, 0.5f);
            Vector2 toMidPoint = middlePoint - start;
            Vector3 perpendicualr = Vector3.Cross(toMidPoint, Vector3.forward).normalized;
            float randDistCoff = 0.25f;
            float randDist = Vector2.Distance(start, end) * randDistCoff;
            Vector2 offsetRandPoint = perpendicualr * randDist * Random.Range(-1f, 1f);
            return middlePoint + offsetRandPoint;
        }

        private void OnCoinEndMove()
        {
            // Deactivating before the callback lets the owner's AllDisabled check count this coin
            // as done.
            gameObject.SetActive(false);

            if (onEndPath != null)
            {
                onEndPath();
            }
        }
    }
}

/*
 * Runs one basket's life in the sling game. On Start it either registers as the first basket with
 * the game and turns its colliders off, or builds its organs from the spawner's prefab. It then
 * shows the star box if flagged and scales in from zero before revealing its blocker. When a
 * Player-tagged collider enters its trigger it reports the clear-shot flag once, turns its
 * colliders off, releases a coin burst or smoke, hides its bound coins, animates, notifies the
 * game, rotates upright, stops its movement and hides the blocker. Drop shakes the basket, sinks
 * it and destroys it.
 */
using DG.Tweening;
using H.Games.Slings.CoreModules;
using H.Games.Slings.Environment;
using System.Collections.Generic;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    public class Basket : MonoBehaviour
    {
        /// <summary>
        /// Candidate z angles in degrees; BasketSpawner picks one at random and multiplies it by a
        /// sign from the spawner's x relative to the current basket.
        /// </summary>
        [SerializeField] private List<int> rotationAngles;
        [SerializeField] public bool isFirst;
        [SerializeField] private Blocker blocker;

        /// <summary>
        /// Created in Initialize only for non-first baskets, so it stays null on the first one;
        /// SetCollidersActive and the mask methods test it before use.
        /// </summary>
        private BasketOrgans organs;

        /// <summary>
        /// Makes sure the clear-shot count is reported only on the first scoring entry; the rest of
        /// OnScore runs on every entry.
        /// </summary>
        private bool isScored;
        /// <summary>
        /// Coins bound to this basket through SetCoin or SetCoins; they are hidden when the basket
        /// is scored.
        /// </summary>
        private List<Coin> coin = new List<Coin>();

        /// <summary>
        /// Starts true and only ResetClearShot changes it, to false; its value at the first score
        /// is what the score controller receives.
        /// </summary>
        private bool isClearShot = true;

        public List<int> RotationAngles { get { return rotationAngles; } }
        public bool IsStarBox { get; set; }

        private void Initialize()
        {
            if (isFirst)
            {
                Core.Game.SetFirstBasket(this);
                SetCollidersActive(false);
            }
            else
            {
                // The organs are parented to the basket and zeroed to its local origin, so their
                // colliders and visuals move and rotate with it.
                organs = Instantiate(Core.BasketSpawner.BasketOrgansPrefab, transform);

                organs.transform.localPosition = Vector3.zero;
                organs.transform.localRotation = Quaternion.identity;
            }
        }

        private void Start()
        {
            // Initialize must run before DecideIfStarBox, which uses the organs that Initialize
            // creates.
            Initialize();

            DecideIfStarBox();

            PlayShowAnimation();
        }

        private void DecideIfStarBox()
        {
            if (IsStarBox)
            {
                organs.ActivateStarBox();
            }
        }

        private void PlayShowAnimation()
        {
            // Starts at zero scale and grows to full size over 0.3 s; the blocker only appears
            // once that tween completes.
            transform.localScale = Vector3.zero;

            transform.DOScale(Vector3.one, 0.3f).OnComplete(ShowBlocker);
        }

        private void ShowBlocker()
        {
            if (blocker)
            {
                blocker.Show();
            }
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.CompareTag("Player"))
            {
                OnScore();
            }
        }

        private void OnScore()
        {
            if (!isScored)
            {
                Core.ScoreController.CountClearShot(isClearShot);
            }

            isScored = true;

            // Turning colliders off at once stops the ball from scoring this basket again while
            // the effects play.
            SetCollidersActive(false);

            // A star box releases a coin burst at the basket and is no longer a star box
            // afterwards; a normal basket spawns smoke instead.
            if (IsStarBox)
            {
                organs.DeactivateStarBox();
                Core.CoinSpawner.SpawnCoinBursts(transform.position);

                IsStarBox = false;
            }
            else
            {
                SpawnSmoke();
            }

            DestroyCoin();
            Animate();

            Core.Game.OnBasketScore(this);
            ResetRotation();

            // Disabling a BasketMovement runs its OnDisable, which hides the path line and kills
            // the path tween, so a scored basket stays still.
            BasketMovement movement = GetComponent<BasketMovement>();

            if (movement)
            {
                movement.enabled = false;
            }

            if(blocker)
            {
                blocker.Hide();
            }
        }

        private void SpawnSmoke()
        {
            GameObject smoke = Instantiate(Core.Player.boxParts);

            smoke.transform.SetParent(transform);
            // Parenting and then unparenting places the smoke five units above the basket in the
            // basket's local frame, so the offset follows its tilt, while leaving the smoke free
            // of the basket.
            smoke.transform.localPosition = new Vector3(0, 5, 0);
            smoke.transform.SetParent(null);
        }

        private void Animate()
        {
            organs.Animate();
        }

        public void SetCollidersActive(bool isActive)
        {
            if (organs)
            {
                organs.SetColliders(isActive);
            }

            BoxCollider2D col = GetComponent<BoxCollider2D>();

            if(col)
            {
                col.enabled = isActive;
            }
        }

        public void ResetRotation()
        {
            // The first basket snaps upright at once; every other basket rotates back over 0.2 s.
            float duration = isFirst ? 0 : 0.2f;

            transform.DOLocalRotate(Vector3.zero, duration);
        }

        public void SetRotation(Vector3 rotation)
        {
            transform.eulerAngles = rotation;
        }

        public void ActivateColliders()
        {
            SetCollidersActive(true);
        }

        public void Drop()
        {
            // The target is a point 80 units below the basket's current world position.
            float endPosition = transform.position.y - 80;

            Sequence seq = DOTween.Sequence();

            // The shake runs 0.6 s, and at 0.5 s a 3 s ease-out fall begins that overlaps the end
            // of the shake; the basket is destroyed when the sequence ends, about 3.5 s in.
            seq.Append(Shaking()).Insert(0.5f, transform.DOMoveY(endPosition, 3).SetEase(Ease.OutCubic)).OnComplete(Destroy);

            SetCollidersActive(false);
        }

        private Tweener Shaking()
        {
            // Shakes only around z, by up to 70 degrees, with vibrato 8 and randomness 40, fading
            // out.
            return transform.DOShakeRotation(0.6f, new Vector3(0, 0, 70), 8, 40, fadeOut: true);
        }

        /// <summary>
        /// Wraps Object.Destroy in a parameterless method so it can be passed as a tween completion
        /// callback.
        /// </summary>
        private void Destroy()
        {
            Destroy(gameObject);
        }

        public void ResetClearShot()
        {
            // Once cleared, this basket's first score reports a non-clear shot; nothing here sets
            // the flag back to true.
            isClearShot = false;
        }

        public void SetWaitingState()
        {
            if (organs)
            {
                organs.ActivateMask();
            }
        }

        public void SetPullingState()
        {
            if (organs)
            {
                organs.DeactivateMask();
            }
        }

        public void SetCoin(Coin c)
        {
            coin.Add(c);
        }

        public void SetCoins(List<Coin> c)
        {
            coin.AddRange(c);
        }

        /// <summary>
        /// Hides each coin that still exists; destroyed coins test false through Unity's object
        /// check and are skipped. The list itself is not cleared.
        /// </summary>
        private void DestroyCoin()
        {
            for (int i = 0; i < coin.Count; i++)
            {
                if (coin[i])
                {
                    coin[i].Hide();
                }
            }
        }

        public bool HasBlocker()
        {
            return blocker != null;
        }

        public Blocker Blocker()
        {
            return blocker;
        }
    }
}

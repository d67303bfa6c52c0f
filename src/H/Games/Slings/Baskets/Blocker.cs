/*
 * Animated obstacle on a basket that plays a bounce sound when a Player-tagged object hits it.
 * Start deactivates it, records its authored scale and collider bounds, and marks it horizontal or
 * vertical from its z rotation. Show pops it in from zero through 130% of that scale and refreshes
 * the bounds when done. Hide pops it out and deactivates it.
 */
using DG.Tweening;
using H.Games.Slings.CoreModules;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    public class Blocker : MonoBehaviour
    {
        private Vector3 defaultScale;
        private Bounds bounds;
        private BlockerType type;

        private void Start()
        {
            Deactivate();

            defaultScale = transform.localScale;
            bounds = GetComponent<Collider2D>().bounds;

            // Only a z rotation of exactly 0 counts as horizontal; any other angle, such as 45 or
            // 90, is vertical.
            type = transform.localRotation.eulerAngles.z == 0 ? BlockerType.Horizontal : BlockerType.Vertical;
        }

        private void OnCollisionEnter2D(Collision2D other)
        {
            if (other.gameObject.CompareTag("Player"))
            {
                Core.Audio.PlayBlockerBounce();
            }
        }

        public void Hide()
        {
            Sequence seq = DOTween.Sequence();

            seq.Append(transform.DOScale(defaultScale * 1.3f, 0.2f))
                .Append(transform.DOScale(Vector3.zero, 0.2f))
                .OnComplete(Deactivate);
        }

        public void Show()
        {
            Activate();

            transform.localScale = Vector3.zero;

            Sequence seq = DOTween.Sequence();

            seq.Append(transform.DOScale(defaultScale * 1.3f, 0.2f))
                .Append(transform.DOScale(defaultScale, 0.2f)).OnComplete(UpdateBounds);
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
        }

        public void Activate()
        {
            gameObject.SetActive(true);
        }

        private void UpdateBounds()
        {
            // Called when the show tween completes, so the stored bounds reflect the active
            // collider at full scale.
            bounds = GetComponent<Collider2D>().bounds;
        }

        public Bounds GetBounds()
        {
            return bounds;
        }

        public bool IsVertical()
        {
            return type == BlockerType.Vertical;
        }

        public bool IsHorizontal()
        {
            return type == BlockerType.Horizontal;
        }
    }
}

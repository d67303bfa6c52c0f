/*
 * Holds the colliders, mask and visuals inside a non-first basket and exposes switches for them.
 * Basket uses them to toggle collision, the star-box object and the mask, and to play a squash
 * when scored. Awake hides the star box, so it only shows after ActivateStarBox.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    public class BasketOrgans : MonoBehaviour
    {
        [SerializeField] List<Collider2D> colliders;
        [SerializeField] BasketMask mask;

        [SerializeField] private Transform box;
        [SerializeField] private GameObject starBoxObject;

        private void Awake()
        {
            DeactivateStarBox();
        }

        public void Animate()
        {
            // The scale punch widens and flattens the box while the sequence drops it 0.6 below
            // its starting y, lifts it to 0.8 above, and returns it, each step 0.2 s; all three
            // targets use the y read when the sequence is built.
            box.DOPunchScale(new Vector3(0.4f, -0.3f, 0), 0.4f, 1, 2f);

            Sequence seq = DOTween.Sequence();

            seq.Append(box.DOLocalMoveY(box.localPosition.y - 0.6f, 0.2f)).Append(box.DOLocalMoveY(box.localPosition.y + 0.8f, 0.2f)).Append(box.DOLocalMoveY(box.localPosition.y, 0.2f));
        }

        public void SetColliders(bool isActive)
        {
            for (int i = 0; i < colliders.Count; i++)
            {
                colliders[i].enabled = isActive;
            }
        }

        public void DeactivateMask()
        {
            if (mask)
            {
                mask.Deactivate();
            }
        }

        public void ActivateMask()
        {
            if (mask)
            {
                mask.Activate();
            }
        }

        public void DeactivateStarBox()
        {
            starBoxObject.SetActive(false);
        }

        public void ActivateStarBox()
        {
            starBoxObject.SetActive(true);
        }
    }
}

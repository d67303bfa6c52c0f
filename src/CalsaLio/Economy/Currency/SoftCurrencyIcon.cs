/*
 * View that swaps the sprite on its required Image or deactivates its whole GameObject, as its
 * mediator decides.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Currency
{
    [RequireComponent(typeof(Image))]
    public class SoftCurrencyIcon : View
    {
        public void SetIcon(Sprite sprite)
        {
            var image = GetComponent<Image>();
            image.sprite = sprite;
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}

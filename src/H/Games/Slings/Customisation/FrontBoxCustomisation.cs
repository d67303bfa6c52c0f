/*
 * Keeps the front part of the basket drawn with the selected basket's front sprite. The sprite is
 * set once in Awake and on each basket change while enabled. The controller is null-checked when
 * unsubscribing during teardown.
 */
using H.Games.Slings.CoreModules;
using UnityEngine;

namespace H.Games.Slings.Customisation {

    public class FrontBoxCustomisation : MonoBehaviour {

        [SerializeField] private SpriteRenderer frontBox;

        private void OnEnable() {
            GamestateController.Instance.OnBasketChanged += UpdateBasket;
        }

        private void OnDisable() {
            if (GamestateController.Instance != null)
                GamestateController.Instance.OnBasketChanged -= UpdateBasket;
        }

        private void Awake() {
            UpdateBasket();
        }

        private void UpdateBasket() {
            BasketCustomisationData basketCustomisationData = Core.Customisation.GetCurrentBasketData();
            frontBox.sprite = basketCustomisationData.FrontSprite;
        }
    }
}

/*
 * Shows the resting cat sprite for the chosen skin. It swaps the sprite in Awake and on each skin
 * change while enabled. Activate and Deactivate only toggle the renderer's visibility, so the
 * sprite keeps following skin changes while hidden.
 */
using H.Games.Slings.CoreModules;
using UnityEngine;

namespace H.Games.Slings.Customisation {

    [RequireComponent(typeof(SpriteRenderer))]
    public class LayingCat : MonoBehaviour {

        [SerializeField] private SpriteRenderer spriteRenderer;

        private void OnEnable() {
            GamestateController.Instance.OnSkinChanged += UpdateSkin;
        }

        private void OnDisable() {
            if (GamestateController.Instance != null)
                GamestateController.Instance.OnSkinChanged -= UpdateSkin;
        }

        private void Awake() {
            UpdateSkin();
        }

        private void UpdateSkin() {
            Sprite currentSkin = Core.Customisation.GetCurrentLayingCatSprite();
            spriteRenderer.sprite = currentSkin;
        }

        public void Activate() {
            spriteRenderer.enabled = true;
        }

        public void Deactivate() {
            spriteRenderer.enabled = false;
        }
    }
}

/*
 * Keeps a tile renderer showing the tile sprite of the chosen background. It sets the sprite in
 * Awake and again on every background change reported while enabled. The null check in OnDisable
 * allows for the controller being destroyed first.
 */
using H.Games.Slings.CoreModules;
using UnityEngine;

namespace H.Games.Slings.Customisation {

    public class BackgroundTileCustomosation : MonoBehaviour {

        [SerializeField] private SpriteRenderer backgroundTile;

        private void OnEnable() {
            GamestateController.Instance.OnBackgroundChanged += UpdateBackground;
        }

        private void OnDisable() {
            if (GamestateController.Instance != null)
                GamestateController.Instance.OnBackgroundChanged -= UpdateBackground;
        }

        private void Awake() {
            UpdateBackground();
        }

        private void UpdateBackground() {
            BackgroundCustomisationData backgroundData = Core.Customisation.GetCurrentBackgroundData();
            backgroundTile.sprite = backgroundData.TileSprite;
        }
    }
}

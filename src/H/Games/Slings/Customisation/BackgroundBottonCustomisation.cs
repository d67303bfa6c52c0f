/*
 * Shows the bottom sprite of the selected background. It applies the sprite once in Awake and
 * again each time the game state controller reports a background change while enabled. OnDisable
 * checks the controller for null because it may already be gone during teardown.
 */
using H.Games.Slings.CoreModules;
using UnityEngine;

namespace H.Games.Slings.Customisation {

    public class BackgroundBottonCustomisation : MonoBehaviour {

        [SerializeField] private SpriteRenderer backgroudBotton;

        private void OnEnable() {
            GamestateController.Instance.OnBackgroundChanged += UpdateBackground;
        }

        private void OnDisable() {
            if (GamestateController.Instance != null)
                GamestateController.Instance.OnBackgroundChanged -= UpdateBackground;
        }

        private void Awake() {
            // Awake runs before OnEnable, so the sprite is set before the change listener is
            // attached.
            UpdateBackground();
        }

        private void UpdateBackground() {
            BackgroundCustomisationData backgroundData = Core.Customisation.GetCurrentBackgroundData();
            backgroudBotton.sprite = backgroundData.BottomSprite;
        }

    }

}

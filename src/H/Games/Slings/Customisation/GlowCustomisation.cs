/*
 * Tints a glow renderer with the colour of the chosen background. The tint is applied once in
 * Awake and on each background change while enabled. The unsubscribe skips a controller that is
 * already destroyed.
 */
using H.Games.Slings.CoreModules;
using UnityEngine;

namespace H.Games.Slings.Customisation {

    public class GlowCustomisation : MonoBehaviour {

        [SerializeField] private SpriteRenderer glow;

        private void OnEnable() {
            GamestateController.Instance.OnBackgroundChanged += UpdateGlow;
        }

        private void OnDisable() {
            if (GamestateController.Instance != null)
                GamestateController.Instance.OnBackgroundChanged -= UpdateGlow;
        }

        private void Awake() {
            UpdateGlow();
        }

        private void UpdateGlow() {
            BackgroundCustomisationData backgroundData = Core.Customisation.GetCurrentBackgroundData();
            glow.color = backgroundData.GlowColor;
        }
    }
}

/*
 * Applies the chosen skin to an animated rig by setting the frame of every listed sprite mesh
 * animation to the skin index. It both subscribes to skin changes and applies the skin in
 * OnEnable, so re-enabling the object picks up any change made while it was disabled.
 */
using System.Collections.Generic;
using Anima2D;
using H.Games.Slings.CoreModules;
using UnityEngine;

namespace H.Games.Slings.Customisation {

    public class SkinCustomisation : MonoBehaviour {

        [SerializeField] private List<SpriteMeshAnimation> spriteMeshes;
        [SerializeField, Range(0, 1)] private int skin;

        private void OnEnable() {
            GamestateController.Instance.OnSkinChanged += UpdateSkin;
            UpdateSkin();
        }

        private void OnDisable() {
            if (GamestateController.Instance != null)
                GamestateController.Instance.OnSkinChanged -= UpdateSkin;
        }

        private void UpdateSkin() {
            int idx = Core.Customisation.GetCurrentSkinIndex();
            SetSkin(idx);
        }

        private void SetSkin(int idx) {
            for (int i = 0; i < spriteMeshes.Count; i++) {
                // The skin index is used directly as the frame number, so every mesh animation is
                // expected to hold one frame per skin.
                spriteMeshes[i].frame = idx;
            }
        }
    }

}

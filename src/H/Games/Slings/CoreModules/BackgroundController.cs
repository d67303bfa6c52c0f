/*
 * Stretches a tiled background sprite upward as play goes on, up to a height cap.
 */
using UnityEngine;

namespace H.Games.Slings.CoreModules {
    public class BackgroundController : MonoBehaviour {
        [SerializeField] private SpriteRenderer bgTile;

        private static float MAX_BG_HEIGHT = 10000000000;

        public void UpdateHeight(float value) {
            // The cap is checked before the value is added, so the height can pass it by at most
            // one step.
            if (bgTile.size.y < MAX_BG_HEIGHT) {
                bgTile.size = new Vector2(bgTile.size.x, bgTile.size.y + value);
            }
        }
    }
}

/*
 * Text view that formats the best score with a serialized pattern (by default "Best {0:0}", so 42
 * shows as "Best 42") and shows or hides by toggling its GameObject.
 */
using CalsaLio.Strange;
using TMPro;
using UnityEngine;

namespace CalsaLio.Score {
    public class BestScoreView : HText {
        [SerializeField]
        private string bestScorePattern = "Best {0:0}";

        public void SetScore(int score) {
            var text = string.Format(bestScorePattern, score);
            SetText(text);
        }

        public void Show() {
            gameObject.SetActive(true);
        }

        public void Hide() {
            gameObject.SetActive(false);
        }
    }
}

/*
 * Cross promotion settings: an on/off flag, toggles for animations and the red button, one
 * promoted game, and a list of backfill games. PromoGame holds a game's name and URLs, and its
 * checks tell whether the icon and result button data are filled in. Both checks require promoUrl
 * first.
 */
namespace H.Framework.CrossPromo {
    using System.Collections.Generic;
    using UnityEngine;
    using Config;

    [CreateAssetMenu(fileName = "CrossPromoConfig.asset", menuName = "Dorrania/Config/CrossPromoConfig")]
    public class CrossPromoConfig : CalsaLio.Config.AbstractConfig
    {
        [Header("Feature controll")]
        [SerializeField]
        private bool isCrossPromoEnabled;

        [Header("Animation and button settings")]
        [SerializeField]
        private bool animationSlideInEnabled;

        [SerializeField]
        private bool animationIdleShakeEnable;

        [SerializeField]
        private bool redButtonEnabled;

        [Space]
        [Header("Promoted games settings")]
        [SerializeField]
        private PromoGame promotedGame;

        [SerializeField]
        private List<PromoGame> backfillPromoGames = new List<PromoGame>();

        /// <summary>
        /// PromoGame is a struct, so this getter returns a copy. To change one field, copy the
        /// value, edit the copy, and assign it back through the setter.
        /// </summary>
        public PromoGame PromotedGame {
            get { return promotedGame; }
            set { promotedGame = value; }
        }

        /// <summary>
        /// The setter replaces the whole list reference rather than its contents.
        /// </summary>
        public List<PromoGame> BackfillPromoGames {
            get { return backfillPromoGames; }
            set { backfillPromoGames = value; }
        }

        public bool AnimationSlieInEnabled {
            get { return animationSlideInEnabled; }
            set { animationSlideInEnabled = value; }
        }

        public bool AnimationIdleShakeEnable {
            get { return animationIdleShakeEnable; }
            set { animationIdleShakeEnable = value; }
        }
        public bool RedButtonEnabled {
            get { return redButtonEnabled; }
            set { redButtonEnabled = value; }
        }

        public bool IsCrossPromoEnabled { 
            get { return isCrossPromoEnabled; } 
            set { isCrossPromoEnabled = value; }
        }
    }

    /// <summary>
    /// All fields are plain strings, and every check treats null and empty alike.
    /// </summary>
    [System.Serializable]
    public struct PromoGame {
        public string promoUrl;
        public string spriteUrl;
        public string gameName;
        public string resultButtonDownUrl;
        public string resultButtonUpUrl;

        /// <summary>
        /// True only when promoUrl and both result button URLs are non-empty; with promoUrl set but
        /// resultButtonUpUrl empty, it is false.
        /// </summary>
        public bool IsResultSet() {
            return IsPromoSet() &&
                   !string.IsNullOrEmpty(resultButtonDownUrl) &&
                   !string.IsNullOrEmpty(resultButtonUpUrl);
        }

        /// <summary>
        /// Needs both promoUrl and spriteUrl; a spriteUrl with no promoUrl gives false.
        /// </summary>
        public bool IsIconSet() {
            return IsPromoSet() && !string.IsNullOrEmpty(spriteUrl);
        }
        
        private bool IsPromoSet() {
            return !string.IsNullOrEmpty(promoUrl);
        }
    }
}

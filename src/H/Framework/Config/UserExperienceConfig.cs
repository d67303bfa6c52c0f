/*
 * Inspector-authored UI toggles for the buttons of the first gameplay window, plus a feedback
 * button with its URL.
 */
namespace H.Framework.Config {
    using UnityEngine;
    
    [CreateAssetMenu(fileName = "UserExperienceConfig.asset", menuName = "Dorrania/Config/UserExperienceConfig")]
    public class UserExperienceConfig : CalsaLio.Config.AbstractConfig {
        [SerializeField]
        private StartWindowButtons firstGameplayWindowStartButtons;
        [SerializeField]
        private FeedbackButtonData feedbackButtonData;

        /// <summary>
        /// Both getters return structs, so callers get copies; changing a field on the result does
        /// not change the asset.
        /// </summary>
        public StartWindowButtons GetFirstSessionButtonsState() => firstGameplayWindowStartButtons;

        public FeedbackButtonData GetFeedbackButtonData() => feedbackButtonData;

        [System.Serializable]
        public struct FeedbackButtonData
        {
            public bool buttonEnabled;
            public string url;
        }
        [System.Serializable]
        public struct StartWindowButtons
        {
            public bool leaderboardsEnabled;
            public bool customizationEnabled ;
            public bool settingsEnabled;
            public bool crossPromoEnabled;
        }
    }
}

/*
 * Inspector-authored hub settings: the hub scene name, the list of games, and reminder timings in
 * minutes, all exposed through read-only getters.
 */
namespace H.Framework.Config {
    using System.Collections.Generic;
    using UnityEngine;

    [CreateAssetMenu(fileName = "GameHubConfig.asset", menuName = "Dorrania/Config/GameHubConfig")]
    public class GameHubConfig : CalsaLio.Config.AbstractConfig {
        [SerializeField]
        private string hubSceneName;
        [SerializeField]
        private List<GameInfo> gamesInfo;
        [SerializeField]
        private int minutesToShowSignInReminder;
        [SerializeField]
        private List<int> minutesToShowFacebookLoginReminder;

        /// <summary>
        /// Returns the serialized list itself, so changes made through it alter the asset's data.
        /// </summary>
        public List<GameInfo> GamesInfo {
            get { return gamesInfo; }
        }
        public string HubSceneName {
            get { return hubSceneName; }
        }
        public int MinutesToShowSignInReminder {
            get { return minutesToShowSignInReminder; }
        }

        public List<int> MinutesToShowFacebookLoginReminder {
            get { return minutesToShowFacebookLoginReminder; }
        }

        /// <summary>
        /// Per-game entry. GameConfig is looked up by gameName through
        /// CalsaLio.Config.GetGameConfig on every access, with no caching, so gameName must match
        /// what that lookup expects.
        /// </summary>
        [System.Serializable]
        public class GameInfo {
            public bool isUnlocked;
            public string bundleIdentifier;
            public string gameName;
            public bool isGameTile;
            public GameConfig GameConfig {
                get { return CalsaLio.Config.GetGameConfig<GameConfig>(gameName); }
            }
        }
    }
}

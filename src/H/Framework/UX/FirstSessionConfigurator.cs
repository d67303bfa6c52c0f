/*
 * On Awake, and only when the local save reports zero games played, shows or hides this object
 * using the first-session button flag that matches its serialized Type. In every later session the
 * object's active state is left as authored. The config is fetched once and cached, while the
 * games count is read from the save on each access.
 */
using System;
using H.Common;
using H.Framework.Config;
using UnityEngine;

namespace H.Framework.UX
{
    public class FirstSessionConfigurator : MonoBehaviour
    {
        [SerializeField] private Type type;
        private UserExperienceConfig config;

        /// <summary>
        /// The cache fills on the first non-null fetch; a null result is fetched again on the next
        /// access.
        /// </summary>
        private UserExperienceConfig Config
        {
            get
            {
                if (config == null)
                {
                    config = CalsaLio.Config.GetConfig<UserExperienceConfig>();
                }

                return config;
            }
        }

        private long GamesPlayed
        {
            get
            {
                var saveData = HCommon.Save.GetLocalGameSave<GameSaveData>();
                return saveData.GetGamesPlayed();
            }
        }

        private void Awake()
        {
            if (GamesPlayed == 0)
            {
                gameObject.SetActive(TypeToButtonEnabledState(type, Config.GetFirstSessionButtonsState()));
            }
        }

        /// <summary>
        /// Maps each Type to its flag. A value outside the four cases, such as a cast integer,
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private static bool TypeToButtonEnabledState(Type type, UserExperienceConfig.StartWindowButtons buttons)
        {
            switch (type)
            {
                case Type.Leaderboards:
                    return buttons.leaderboardsEnabled;
                case Type.Customize:
                    return buttons.customizationEnabled;
                case Type.Settings:
                    return buttons.settingsEnabled;
                case Type.CrossPromo:
                    return buttons.crossPromoEnabled;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }


        public enum Type
        {
            Leaderboards,
            Customize,
            Settings,
            CrossPromo
        }
    }
}

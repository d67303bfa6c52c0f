/*
 * Keeps the player's nickname and avatar index in HPlayerPrefs under fixed keys and announces
 * every write through NicknameChangedSignal or AvatarChangedSignal. Init must run after injection:
 * it picks a random nickname from NicknamesConfig and a random avatar index only when no value is
 * stored yet, so earlier choices survive restarts.
 */
using CalsaLio.Config;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Profile {
    [UsedImplicitly]
    public class ProfileModel : IProfileModel {
        private const string NICKNAME_KEY = "CalsaLio.Profile.Nickname";
        private const string AVATAR_KEY = "CalsaLio.Profile.Avatar";

        [Inject]
        private IConfigService config;
        [Inject]
        private AvatarsFactory avatarsFactory;

        #region Properties

        [Inject]
        public NicknameChangedSignal OnNickname { get; private set; }
        [Inject]
        public AvatarChangedSignal OnAvatar { get; private set; }

        public string Nickname {
            get => HPlayerPrefs.GetString(NICKNAME_KEY, string.Empty);
            set {
                // The value is validated first, so a blank value never overwrites the stored name;
                // listeners still get a dispatch carrying the name that was kept.
                var newNickname = GetValidatedNickname(value);
                HPlayerPrefs.SetString(NICKNAME_KEY, newNickname);
                OnNickname.Dispatch(newNickname);
            }
        }

        public int Avatar {
            get => HPlayerPrefs.GetInt(AVATAR_KEY, 0);
            set {
                HPlayerPrefs.SetInt(AVATAR_KEY, value);
                OnAvatar.Dispatch(value);
            }
        }

        #endregion

        #region IProfileModel Methods

        public void Init() {
            Debug.Log("[Profile] Initializing...");

            if (!HPlayerPrefs.HasKey(NICKNAME_KEY)) {
                Nickname = config.GetConfig<NicknamesConfig>().GetRandomNickname();
            }
            
            if (!HPlayerPrefs.HasKey(AVATAR_KEY)) {
                // Random.Range with int bounds excludes the upper bound, so an AvatarsCount of 4
                // yields an index from 0 to 3.
                Avatar = Random.Range(0, avatarsFactory.AvatarsCount);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Trims the input and falls back to the current stored Nickname when nothing is left. For
        /// example, "  Ann " becomes "Ann", while "   " keeps the old name.
        /// </summary>
        private string GetValidatedNickname(string value) {
            var trimValue = value.Trim();
            return string.IsNullOrEmpty(trimValue) ? Nickname : trimValue;
        }

        #endregion
    }
}

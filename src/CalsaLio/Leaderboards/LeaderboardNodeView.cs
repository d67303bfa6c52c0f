/*
 * Displays one leaderboard row. Its position among its siblings gives both its data index and its
 * 1-based place, so hierarchy order is rank order. The place label is set once in Awake; nickname,
 * avatar, score and the own-entry marker come later through Refresh.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardNodeView : View
    {
        [SerializeField] private GameObject trophy;
        [SerializeField] private GameObject currentPlayerSign;
        [SerializeField] private Image avatarImage;
        [SerializeField] private Text placeField;
        [SerializeField] private Text nicknameField;
        [SerializeField] private Text scoreField;

        public int Index => transform.GetSiblingIndex();
        private int Place => Index + 1;

        protected override void Awake()
        {
            base.Awake();
            // The place is computed at creation only; a later change of sibling index does not
            // update the label.
            SetPlace(Place);
        }

        public void Refresh(LeaderboardNodeData data, Sprite avatarSprite)
        {
            SetNickname(data.Nickname);
            SetAvatar(avatarSprite);
            SetScore(data.Score);
            SetMyNode(data.IsMyNode);
        }

        private void SetPlace(int place)
        {
            // The trophy shows only for first place.
            trophy.SetActive(place == 1);

            // Places ending in 11, 12 or 13 take "th" despite their last digit, e.g. 12 gives 12th
            // and 112 gives 112th, while 22 falls through to 22nd.
            if (place % 100 >= 11 && place % 100 <= 13)
            {
                placeField.text = string.Format("{0:0}th", place);
                return;
            }

            // Otherwise the last digit picks the suffix: 1 gives 1st, 23 gives 23rd, 40 gives
            // 40th.
            switch (place % 10)
            {
                case 1: placeField.text = string.Format("{0:0}st", place); break;
                case 2: placeField.text = string.Format("{0:0}nd", place); break;
                case 3: placeField.text = string.Format("{0:0}rd", place); break;
                default: placeField.text = string.Format("{0:0}th", place); break;
            }
        }

        private void SetNickname(string nickname)
        {
            nicknameField.text = nickname;
        }

        private void SetAvatar(Sprite sprite)
        {
            avatarImage.sprite = sprite;
        }

        private void SetScore(long score)
        {
            // The custom format "0" prints the whole number without grouping separators.
            scoreField.text = score.ToString("0");
        }

        private void SetMyNode(bool isMyNode)
        {
            currentPlayerSign.SetActive(isMyNode);
        }
    }
}

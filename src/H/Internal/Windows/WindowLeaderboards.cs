/*
 * Shows the leaderboard. On show, it resets the player score field, animates the locally saved
 * best score, subscribes to the leaderboard-fetched event and requests a fetch, and starts a timer
 * that shows an offline image if no entries have arrived. The result for this game cancels that
 * timer, unsubscribes, rebuilds the list one node per frame, and records the player's rank. If the
 * player is not in the list, the best score is fetched on its own; either way,
 * OnFinishFetchingBestScore reconciles the remote and local bests and animates the result. OnHide
 * and OnDestroy remove handlers for fetches still pending.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using H.Common;
using H.Common.Analytics;
using H.Framework;
using H.Framework.Leaderboards;
using H.Framework.Windows;
using H.Framework.Windows.Extensions;
using H.Framework.Windows.UIHelpers;
using H.Internal.Animations;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace H.Internal.Windows
{
    public class WindowLeaderboards : WindowFromPoint
    {
        [SerializeField]
        private GameObject normalScoreNodePrefab;

        [SerializeField]
        private GameObject playerScoreNodePrefab;

        [SerializeField]
        private Transform listContent;

        [SerializeField]
        private Text playerScoreField;

        [SerializeField]
        private Image offlineInfoImage;

        [SerializeField]
        private float scoreAnimationTime = 1f;

        [SerializeField]
        private float timeToShowOfflineInfo = 2f;

        /// <summary>
        /// Kept so BuildLeaderboard and OnDestroy can stop the offline timer; set to null once
        /// stopped.
        /// </summary>
        private Coroutine offlineModeCoroutine;

        /// <summary>
        /// Holds the last fully built list; it is replaced only after FillListNodes has added every
        /// node.
        /// </summary>
        private List<ScoreNode> nodes = new List<ScoreNode>();

        private string gameName;

        /// <summary>
        /// The two flags record which fetch events are subscribed, so TryUpinFetchingAction removes
        /// only those handlers.
        /// </summary>
        private bool isFetchingBestScore;

        private bool isFetchingLeaderboard;

        /// <summary>
        /// Time.time at OnShow; subtracted to find how much of the opening animation is still left.
        /// </summary>
        private float buildingTime;

        /// <summary>
        /// Static, so a direction set through SetHideToLeft or SetHideToRight is shared by every
        /// instance and lasts until NormalHide resets it.
        /// </summary>
        private static WindowToSideAnimation.Direction hidingType = WindowToSideAnimation.Direction.Normal;

        protected override void OnShow() {
            base.OnShow();

            playerScoreField.text = "0";

            buildingTime = Time.time;

            ShowBasePlayerHighscore();

            StartLoadingLeaderboard();

            offlineModeCoroutine = StartCoroutine(ShowOfflineModeWithDelay(timeToShowOfflineInfo));
        }

        private IEnumerator ShowOfflineModeWithDelay(float delay) {
            yield return new WaitForSecondsRealtime(delay);

            // Relies on RemoveOldNodes detaching children immediately, so a count of zero means
            // nothing has been built.
            if (listContent.childCount == 0) {
                offlineInfoImage.gameObject.SetActive(true);
            }
        }

        private void ShowBasePlayerHighscore() {
            // Example: with showDelay 0.2 and openAnimationDuration 0.5, called right after
            // OnShow, the delay is about 0.7 seconds, so counting starts once the window has
            // opened.
            float delay = showDelay + openAnimationDuration - (Time.time - buildingTime);

            var save = HCommon.Save.GetLocalGameSave<GameSaveData>();

            // With false, this local animation runs only if no TextCoroutineAnimation is on the
            // field yet, so it does not override a fetched score that got there first.
            StartCoroutine(AnimatePlayerScore(save.GetBestScore(), delay, scoreAnimationTime, false));
        }

        public float GetHideAnimationTime() {
            return openAnimationDuration;
        }

        protected override IWindowAnimation GetAnimation() {
            if (hidingType == WindowToSideAnimation.Direction.ToLeft || hidingType == WindowToSideAnimation.Direction.ToRight) {
                // The same duration is passed for both directions, which is why
                // GetHideAnimationTime returns openAnimationDuration.
                return new WindowToSideAnimation(hidingType, openAnimationDuration, openAnimationDuration, GetComponent<RectTransform>());
            }

            return base.GetAnimation();
        }

        public void StartGame() {
            var eventData = new CustomEventData("play_clicked", AnalyticsConst.VALUE_MENU, AnalyticsConst.VALUE_BUTTON, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);
            HCommon.Analytics.LogCustomEvent(eventData);

            // Passing false skips the info_closed event and resets the animation to the normal
            // direction before hiding.
            NormalHide(false);

            // Waits hideDelay plus the animation duration in real time before loading the game
            // scene.
            StartCoroutine(StartGameWithDelay(hideDelay + openAnimationDuration));
        }

        private IEnumerator StartGameWithDelay(float delay) {
            yield return new WaitForSecondsRealtime(delay);

            HCommon.Audio.PlaySFX(SFXType.OpenGame);
            HInternal.Scenes.OpenGameScene();
        }

        private void StartLoadingLeaderboard() {
            isFetchingLeaderboard = true;

            // Subscribes before the request, so a result raised during FetchLeaderboards is still
            // received.
            HCommon.Leaderboards.OnLeaderboardFetched += BuildLeaderboard;
            gameName = HCommon.Config.GetGameConfig().GameName;
            HCommon.Leaderboards.FetchLeaderboards();
        }

        private void BuildLeaderboard(List<ScoreNode> scoreNodes, string targetGameName) {
            // Results for other games are ignored, and the handler stays subscribed for this
            // game's result.
            if (targetGameName != gameName) {
                return;
            }

            BreakOfflineModeCoroutine();
            offlineInfoImage.gameObject.SetActive(false);

            isFetchingLeaderboard = false;

            HCommon.Leaderboards.OnLeaderboardFetched -= BuildLeaderboard;

            RemoveOldNodes();

            StartCoroutine(ResetListPosition());
            StartCoroutine(FillListNodes(scoreNodes));
        }

        private void RemoveOldNodes() {
            while (listContent.childCount > 0) {
                var child = listContent.GetChild(0);
                // Destroy is deferred to the end of the frame, so detaching is what makes
                // childCount drop now; without it this loop would never end.
                child.transform.SetParent(null);
                Destroy(child.gameObject);
            }
        }

        private IEnumerator FillListNodes(List<ScoreNode> scoreNodes) {
            bool hasCurrentPlayerNode = false;
            // Builds one node per frame; rank is the index plus one, so index 0 is rank 1.
            for (int i = 0; i < scoreNodes.Count; i++) {
                ScoreNode node = scoreNodes[i];

                bool isCurrentPlayerNode = IsCurrentPlayerNode(node);
                if (isCurrentPlayerNode) {
                    var currentSave = HCommon.Save.GetLocalGameSave<GameSaveData>();
                    currentSave.SetRank(i + 1, true);
                }
                GameObject nodeObject = Instantiate(isCurrentPlayerNode ? playerScoreNodePrefab : normalScoreNodePrefab, listContent);
                var scoreNodeView = nodeObject.GetComponentInChildren<ScoreNodeView>(true);
                scoreNodeView.Prepare(i + 1, node.avatarUrl, node.displayName, node.score);

                if (isCurrentPlayerNode) {
                    hasCurrentPlayerNode = true;

                    // The listed score also goes through reconciliation with the local best and
                    // drives the score animation.
                    OnFinishFetchingBestScore(node.score);
                }

                yield return null;
            }

            nodes = scoreNodes;

            if (hasCurrentPlayerNode == false) {
                // The player is not in the list, so their best score is requested on its own.
                StartFetchingPlayerBestScore();
            }
        }

        private bool IsCurrentPlayerNode(ScoreNode scoreNode) {
            return scoreNode.UID == CalsaLio.Auth.CurrentUser.UId;
        }

        /// <summary>
        /// For showDelay plus openAnimationDuration seconds of unscaled time, pins the list to the
        /// top (normalized position 1) and zeroes its velocity every frame while nodes are added.
        /// </summary>
        private IEnumerator ResetListPosition() {
            var scrollRect = listContent.GetComponentInParent<ScrollRect>();

            float currentTime = 0f;
            float resetDuration = showDelay + openAnimationDuration;

            while (currentTime <= resetDuration) {
                scrollRect.verticalNormalizedPosition = 1f;
                scrollRect.velocity = Vector2.zero;

                currentTime += Time.unscaledDeltaTime;

                yield return null;
            }
        }

        private void StartFetchingPlayerBestScore() {
            // Stops a second subscription to the best-score event while a fetch is pending.
            if (isFetchingBestScore) {
                return;
            }

            HCommon.Leaderboards.OnBestScoreFetched += OnFinishFetchingBestScore;

            isFetchingBestScore = true;
            HCommon.Leaderboards.FetchBestScore();
        }

        /// <summary>
        /// If the local best is higher, it is sent to the leaderboards and shown instead. Example:
        /// local 1200, remote 900, and a last list entry of 1000 send 1200, display 1200, and fetch
        /// the leaderboard again. Otherwise the remote score is written to the save.
        /// </summary>
        private void OnFinishFetchingBestScore(long score) {
            var save = HCommon.Save.GetGameSave<GameSaveData>();
            if (save.GetBestScore() > score) {
                HCommon.Leaderboards.SetScoreDefault(save.GetBestScore());

                score = save.GetBestScore();
                if (nodes.Count > 0 && save.GetBestScore() > nodes.Last().score) {
                    StartLoadingLeaderboard();
                }
            }
            else {
                save.SetBestScore(score, false);
            }

            // Clamped at zero because the score can arrive after the opening animation has ended.
            float delay = Mathf.Max(0f, showDelay + openAnimationDuration - (Time.time - buildingTime));
            StartCoroutine(AnimatePlayerScore(score, delay, scoreAnimationTime, true));
        }

        private IEnumerator AnimatePlayerScore(long score, float delay, float time, bool shouldReplaceAnimation) {
            yield return new WaitForSecondsRealtime(delay);

            if (playerScoreField != null && playerScoreField.IsActive()) {
                // A fetched score (true) replaces any running animation; the initial local score
                // (false) only starts one if none exists.
                if (shouldReplaceAnimation || playerScoreField.GetComponent<TextCoroutineAnimation>() == null) {
                    playerScoreField.AnimateNumericValue(score, time);
                }
            }
        }

        public void SetHideToLeft() {
            hidingType = WindowToSideAnimation.Direction.ToLeft;
            // ResetAnimation is called so the new static direction is used by GetAnimation.
            ResetAnimation();
        }

        public void SetHideToRight() {
            hidingType = WindowToSideAnimation.Direction.ToRight;
            ResetAnimation();
        }

        public void NormalHide(bool clicked) {
            if (clicked) {
                var eventData = new CustomEventData("info_closed", AnalyticsConst.VALUE_MENU, AnalyticsConst.VALUE_MENU, HCommon.Config.GetGameConfig().GameName, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);
                HCommon.Analytics.LogCustomEvent(eventData);
            }

            hidingType = WindowToSideAnimation.Direction.Normal;
            ResetAnimation();
            Hide();
        }

        protected override void OnHide() {
            base.OnHide();

            // Removes pending fetch handlers, so results that arrive after hiding do not rebuild
            // or animate this window.
            TryUpinFetchingAction();
        }

        private void OnDestroy() {
            // Skips cleanup while the game is quitting.
            if (GameController.IsQuitting) {
                return;
            }

            BreakOfflineModeCoroutine();
            TryUpinFetchingAction();
        }

        private void BreakOfflineModeCoroutine() {
            if (offlineModeCoroutine != null) {
                StopCoroutine(offlineModeCoroutine);
                offlineModeCoroutine = null;
            }
        }

        private void TryUpinFetchingAction() {
            if (isFetchingBestScore) {
                isFetchingBestScore = false;
                HCommon.Leaderboards.OnBestScoreFetched -= OnFinishFetchingBestScore;
            }

            if (isFetchingLeaderboard) {
                HCommon.Leaderboards.OnLeaderboardFetched -= BuildLeaderboard;
            }
        }

        protected override void OnCloseButtonClicked() {
            LogRankClosedEvent();
        }

        /// <summary>
        /// The result window takes priority over pause when choosing the context; with neither
        /// open, the context is the menu.
        /// </summary>
        private static void LogRankClosedEvent() {
            string currentWindow = AnalyticsConst.VALUE_MENU;
            if (HInternal.Windows.GetWindow<WindowResult>() != null) {
                currentWindow = AnalyticsConst.VALUE_GAME_END;
            }
            else if (HInternal.Windows.GetWindow<WindowPause>() != null) {
                currentWindow = AnalyticsConst.VALUE_PAUSE;
            }

            var eventData = new CustomEventData("rank_closed", AnalyticsConst.VALUE_MENU, AnalyticsConst.VALUE_BUTTON, currentWindow, AnalyticsTarget.HBI | AnalyticsTarget.Firebase | AnalyticsTarget.AppsFlyer);
            HCommon.Analytics.LogCustomEvent(eventData);
        }
    }
}

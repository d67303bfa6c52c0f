/*
 * Keeps the score for one run. Each new basket adds 1 point plus a combo: the wall bounces since
 * the last reset plus the current clear-shot streak. The total is shown as floating text at the
 * basket and pushed to the shared gameplay interface. The highscore event fires once per run, when
 * the score first passes a stored best above zero. ResetScore begins a run, and ResetBounces is
 * also called by GameMaster when the ball returns to its own basket.
 */
using H.Common;
using H.Games.Slings.Environment;
using H.Games.Slings.Utilities;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Slings.CoreModules
{
    public class ScoreController : MonoBehaviour
    {
        /// <summary>
        /// Raised by TryToTriggerHighscore at most once between calls to ResetScore.
        /// </summary>
        public UnityEvent OnHighscoreBeatenEvent;
        [SerializeField] private ScorePoint pointPrefab;

        private int currentScore;
        private int bounceCounter;
        private int clearShotCounter;
        private bool isHighscoreBeaten;

        public int CurrentScore => currentScore;

        public void ResetScore()
        {
            currentScore = 0;
            clearShotCounter = 0;
            isHighscoreBeaten = false;
            ResetBounces();
        }

        /// <summary>
        /// The order matters: combo points are added and shown before ResetBounces clears the
        /// bounce count. For example, 2 bounces and a streak of 3 add 1 + 5 = 6, and a label
        /// showing 6 is spawned.
        /// </summary>
        public void UpdateScore()
        {
            AddPoint();
            AddComboPoints();
            ShowCombo(Core.Game.CurrentBasket.transform.position);
            ResetBounces();
            TryToTriggerHighscore();
            HCommon.GameplayInterface.UpdateScore(CurrentScore);
        }

        private void AddPoint()
        {
            currentScore++;
        }

        private void AddComboPoints()
        {
            currentScore += GetComboPoints();
        }

        private int GetComboPoints()
        {
            return bounceCounter + clearShotCounter;
        }

        public void AddWallBounce()
        {
            bounceCounter++;
        }

        /// <summary>
        /// A clear shot extends the streak by one, and any other shot drops it to 0. The streak is
        /// not reset per basket, only by ResetScore.
        /// </summary>
        public void CountClearShot(bool isClear)
        {
            if (isClear)
            {
                clearShotCounter++;
            }
            else
            {
                clearShotCounter = 0;
            }
        }

        public void ResetBounces()
        {
            bounceCounter = 0;
        }

        private void TryToTriggerHighscore()
        {
            // The best score above zero condition means a first ever run with no stored best never
            // fires the event. isHighscoreBeaten keeps it to one firing per run.
            if (SlingsSingleton<GamestateController>.Instance.IsBestScore(currentScore) && SlingsSingleton<GamestateController>.Instance.GetBestScore() > 0 && !isHighscoreBeaten)
            {
                isHighscoreBeaten = true;
                OnHighscoreBeatenEvent.Invoke();
            }
        }

        /// <summary>
        /// Spawns the total label, then a clear-shot label when there is a streak, and a bounce
        /// label when there were bounces. The bounce label is told whether a clear-shot label
        /// shares its position.
        /// </summary>
        private void ShowCombo(Vector2 position)
        {
            ShowPoints(position, 1 + GetComboPoints());

            if (clearShotCounter > 0)
            {
                ShowClearShot(position, clearShotCounter);
            }

            if (bounceCounter > 0)
            {
                ShowBounce(position, clearShotCounter > 0);
            }
        }

        private void ShowPoints(Vector2 pos, int pts)
        {
            SpawnText(pos).SetPoints(pts);
        }

        private void ShowBounce(Vector2 pos, bool isSecond)
        {
            SpawnText(pos).SetBounce(0, isSecond);
        }

        private void ShowClearShot(Vector2 pos, int pts)
        {
            SpawnText(pos).SetClearShot(pts);
        }

        /// <summary>
        /// Each call instantiates a new copy of the prefab at the world position.
        /// </summary>
        private ScorePoint SpawnText(Vector2 position)
        {
            return Instantiate(pointPrefab.gameObject, position, Quaternion.identity).GetComponent<ScorePoint>();
        }
    }
}

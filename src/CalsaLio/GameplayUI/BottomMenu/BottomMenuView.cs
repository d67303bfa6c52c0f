/*
 * Switches the bottom menu between per-state button sets. Each state method stops any running
 * transition, picks the buttons flagged for that state, hides every visible button, waits in real
 * time for the slowest hide, turns those anchors off, then shows the new set one after another. A
 * button in both sets is hidden and shown again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuView : strange.extensions.mediation.impl.View
    {
        /// <summary>
        /// One inspector row per button; each bool says whether the button belongs to that state's
        /// set.
        /// </summary>
        [Serializable]
        public class BottomButtonData
        {
            public BottomMenuButton button;
            public bool startState;
            public bool gameplayState;
            public bool pauseState;
            public bool continueState;
            public bool resultState;
        }

        public List<BottomButtonData> buttonsData;

        public void SetStartState()
        {
            // Stopping the running transition keeps an older one from finishing later with the
            // wrong set; buttons it left mid-hide still have active anchors, so the next hide pass
            // catches them.
            StopAllCoroutines();
            StartCoroutine(ActivateButtons(buttonsData.Where(q => q.startState).Select(q => q.button).ToList()));
        }

        public void SetGameplayState()
        {
            StopAllCoroutines();
            StartCoroutine(ActivateButtons(buttonsData.Where(q => q.gameplayState).Select(q => q.button).ToList()));
        }

        public void SetPauseState()
        {
            StopAllCoroutines();
            StartCoroutine(ActivateButtons(buttonsData.Where(q => q.pauseState).Select(q => q.button).ToList()));
        }

        public void SetContinueState()
        {
            StopAllCoroutines();
            StartCoroutine(ActivateButtons(buttonsData.Where(q => q.continueState).Select(q => q.button).ToList()));
        }

        public void SetResultState()
        {
            StopAllCoroutines();
            StartCoroutine(ActivateButtons(buttonsData.Where(q => q.resultState).Select(q => q.button).ToList()));
        }

        private IEnumerator ActivateButtons(List<BottomMenuButton> buttonsToEnable)
        {
            yield return StartCoroutine(HideActiveButtons());
            ShowButtons(buttonsToEnable);
        }

        private IEnumerator HideActiveButtons()
        {
            var buttonsToDisable = GetActiveButtons();
            float animationTime = 0f;

            foreach (var button in buttonsToDisable)
            {
                // Waits for the slowest hide: returns of 0.2 and 0.4 give a 0.4 second wait.
                animationTime = Mathf.Max(animationTime, button.Hide(0f));
            }

            yield return new WaitForSecondsRealtime(animationTime);

            foreach (var button in buttonsToDisable)
            {
                button.SetAnchorActive(false);
            }
        }

        private List<BottomMenuButton> GetActiveButtons()
        {
            // A button counts as shown while its object is active in the hierarchy, which follows
            // its anchor.
            return buttonsData.Where(q => q.button.gameObject.activeInHierarchy).Select(q => q.button).ToList();
        }

        private void ShowButtons(List<BottomMenuButton> buttonsToEnable)
        {
            float delay = 0f;

            foreach (var button in buttonsToEnable)
            {
                // Buttons switched off through IsButtonActive are skipped and add no delay.
                if (!button.IsButtonActive)
                    continue;

                button.SetAnchorActive(true);
                // Each button starts after the sum of earlier Show returns: three returns of 0.3
                // give delays 0, 0.3 and 0.6.
                delay += button.Show(delay);
            }
        }

        public void Hide(bool shouldAnimate)
        {
            foreach (var buttonData in buttonsData)
            {
                // With shouldAnimate false anchors turn off at once; with true they stay on after
                // the tween.
                buttonData.button.Hide(0f, shouldAnimate);                    
            }
        }

        public void SetRestartState()
        {
            SetStartState();
        }
    }
}

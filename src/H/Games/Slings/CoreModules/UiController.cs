/*
 * Manages the two-step tutorial prompts and remembers where the soft currency icon is. Each frame
 * it moves both prompt objects to the screen position of their world anchors. While the tutorial
 * is active, showing one step hides the other. DeactivateTutorial hides both and blocks later Show
 * calls until ActivateTutorial runs.
 */
using H.Common;
using UnityEngine;

namespace H.Games.Slings.CoreModules
{
    public class UiController : MonoBehaviour
    {
        [SerializeField] private GameObject tutorialStep1;
        [SerializeField] private Transform tutorialStep1Place;
        [SerializeField] private GameObject tutorialStep2;
        [SerializeField] private Transform tutorialStep2Place;
        private bool isTutorialActive;

        public Vector3 CoinIconPosition { get; private set; }

        /// <summary>
        /// The coin icon position is read only once, here. Later moves of the icon are not picked
        /// up.
        /// </summary>
        private void Awake()
        {
            CoinIconPosition = GetSoftCurrencyIconPosition();
            PlaceTutorial();
        }

        /// <summary>
        /// Placing the prompts every frame keeps them over their anchors as the camera or anchors
        /// move.
        /// </summary>
        private void Update() {
            PlaceTutorial();
        }

        private void PlaceTutorial() {
            // WorldToScreenPoint gives pixel coordinates, which are assigned directly as the
            // prompts' positions.
            tutorialStep1.transform.position = Camera.main.WorldToScreenPoint(tutorialStep1Place.transform.position);
            tutorialStep2.transform.position = Camera.main.WorldToScreenPoint(tutorialStep2Place.transform.position);
        }

        public void HideTutorial()
        {
            HideTutorialFirstStep();
            HideTutorialSecondStep();
        }

        /// <summary>
        /// Does nothing unless ActivateTutorial has been called more recently than
        /// DeactivateTutorial.
        /// </summary>
        public void ShowTutorialFirstStep()
        {
            if (!isTutorialActive)
                return;

            tutorialStep1.gameObject.SetActive(true);
            HideTutorialSecondStep();
        }

        public void HideTutorialFirstStep()
        {
            tutorialStep1.gameObject.SetActive(false);
        }

        public void ShowTutorialSecondStep()
        {
            if (!isTutorialActive)
                return;

            tutorialStep2.gameObject.SetActive(true);
            HideTutorialFirstStep();
        }
        
        public void HideTutorialSecondStep()
        {
            tutorialStep2.gameObject.SetActive(false);
        }
        
        public void DeactivateTutorial()
        {
            isTutorialActive = false;
            HideTutorial();
        }
        public void ActivateTutorial()
        {
            isTutorialActive = true;
            ShowTutorialFirstStep();
        }
        
        private Vector2 GetSoftCurrencyIconPosition()
        {
            var softCurrencyIcon = FindObjectOfType<DorraniaSoftCurrencyCounter>();
            if (softCurrencyIcon != null)
            {
                return softCurrencyIcon.Icon.transform.position;
            }

            // When no soft currency counter is found, this falls back to the top-right screen
            // corner in pixels.
            return new Vector2(Screen.width, Screen.height);
        }
    }
}

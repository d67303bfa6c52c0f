/*
 * Consent gate for the first scene. On start it either goes straight to scene 1, when consent was
 * stored before, or shows the main window. Agree stores the consent flag in PlayerPrefs and loads
 * scene 1. Clicks on TextMeshPro links open either a URL or a mapped window, depending on
 * useLinks.
 */
namespace H.Framework.GDPR
{
    using JetBrains.Annotations;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.SceneManagement;
    using TMPro;

    public class GDPRWindowController : MonoBehaviour, IPointerClickHandler
    {
        private const string GDPR_ACCEPTED = "gdprAccepted";
        
        [Space]
        [SerializeField]
        private bool useLinks;
        [SerializeField]
        private TMP_Text text;
        [SerializeField]
        private GameObject mainWindow;
        [SerializeField]
        private GameObject windowAcceptPolicy;
        [SerializeField]
        private List<WindowMapping> windows;

        [UsedImplicitly]
        public void Agree() {
            PlayerPrefs.SetInt(GDPR_ACCEPTED, 1);
            PlayerPrefs.Save();
            SceneManager.LoadSceneAsync(1);
        }

        [UsedImplicitly]
        public void Disagree() {
            windowAcceptPolicy.SetActive(true);
        }
        
        private void Start() {
            // Only the key's presence is checked, not its value; Agree then writes and saves the
            // key again before loading.
            if (PlayerPrefs.HasKey(GDPR_ACCEPTED)) {
                Agree();
            }
            else {
                mainWindow.SetActive(true);
            }
        }

        public void OnPointerClick(PointerEventData eventData) {
            // Camera.main is passed as the camera for hit testing; a result of -1 means the
            // pointer is over no link.
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(text, eventData.position, Camera.main);
            if (linkIndex == -1) {
                return;
            }

            var linkInfo = text.textInfo.linkInfo[linkIndex];
            // Mappings are matched against the id of the link tag that was clicked.
            var windowMapping = windows.Find(x => x.windowLink == linkInfo.GetLinkID());

            // This check runs even when useLinks is set, so a mapping used for URLs still needs a
            // window assigned.
            if (windowMapping.window == null) {
                return;
            }

            if (useLinks) {
                Application.OpenURL(windowMapping.url);
            }
            else {
                windowMapping.window.SetActive(true);
            }
        }
    }
}

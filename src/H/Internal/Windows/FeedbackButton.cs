/*
 * Reads the feedback button settings from the user-experience config in Awake. If the button is
 * enabled, it stores the URL and opens it on click; otherwise it deactivates its own GameObject.
 */
using H.Framework;
using H.Framework.Config;
using UnityEngine;
using UnityEngine.UI;

namespace H.Internal.Windows
{
    [RequireComponent(typeof(Button))]
    public class FeedbackButton : MonoBehaviour
    {
        private string configUrl;

        private void Awake() {
            var button = GetComponent<Button>();

            var userExperienceConfig = CalsaLio.API.HApi.GetConfig<UserExperienceConfig>();
            UserExperienceConfig.FeedbackButtonData feedbackButtonData = userExperienceConfig.GetFeedbackButtonData();

            // The choice is made only once, in Awake, so a later config change does not rewire or
            // reactivate the button.
            if (feedbackButtonData.buttonEnabled) {
                configUrl = feedbackButtonData.url;
                button.onClick.AddListener(OnFeedbackClick);
            }
            else {
                gameObject.SetActive(false);
            }
        }

        private void OnFeedbackClick() {
            Application.OpenURL(configUrl);
        }
    }
}

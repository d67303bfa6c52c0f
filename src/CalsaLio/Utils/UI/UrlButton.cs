/*
 * Opens the configured url with Application.OpenURL whenever the Button on the same object is
 * clicked; the listener is attached once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI
{
    [RequireComponent(typeof(Button))]
    public class UrlButton : MonoBehaviour
    {
        [SerializeField] private string url;

        private void Awake()
        {
            Button button = GetComponent<Button>();
            button.onClick.AddListener(OpenUrl);
        }

        private void OpenUrl()
        {
            Application.OpenURL(url);
        }
    }
}

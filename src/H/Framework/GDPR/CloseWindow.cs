/*
 * Button handler that hides the assigned window GameObject when a UI event invokes OnClick.
 */
namespace H.Framework.GDPR
{
    using JetBrains.Annotations;
    using UnityEngine;

    public class CloseWindow : MonoBehaviour
    {
        [SerializeField]
        private GameObject window;

        [UsedImplicitly]
        public void OnClick() {
            window.SetActive(false);
        }
    }
}

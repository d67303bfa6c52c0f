/*
 * Waits for the first scene-loaded event, then unsubscribes and fires the animator's "Hide"
 * trigger. When OnAnimationEnded is called, it destroys either the whole root object or only this
 * object, depending on clearRoot.
 */
using UnityEngine;

namespace H.Internal.Windows
{
    public class HubSplashScene : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;

        [SerializeField]
        private bool clearRoot = true;

        private void Start() {
            HInternal.Scenes.OnSceneLoaded += OnAppInitialized;
        }

        private void OnAppInitialized(string sceneName) {
            HInternal.Scenes.OnSceneLoaded -= OnAppInitialized;

            animator.SetTrigger("Hide");
        }

        public void OnAnimationEnded() {
            Destroy(clearRoot ? transform.root.gameObject : gameObject);
        }
    }
}

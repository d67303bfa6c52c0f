/*
 * Splash screen that hides itself by firing an animator trigger when an Animator is attached, or
 * by destroying its GameObject when none is.
 */
using UnityEngine;

namespace CalsaLio.Loader
{
    public class SplashScreen : MonoBehaviour
    {
        [SerializeField] private string hidingTriggerName = "Hide";

        public void Hide()
        {
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.SetTrigger(hidingTriggerName);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}

/*
 * Forwards Unity's application pause and focus messages to static events. These are backed by the
 * singleton component's private events, so subscribers never need a reference to the component.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Utils
{
    public class PauseManager : HSingleton<PauseManager>
    {
        //api
        public static event UnityAction<bool> OnPause
        {
            // Subscribing goes through Instance, which creates the manager GameObject if none
            // exists yet.
            add => Instance.onPause += value;
            remove
            {
                // Instance returns null once the application is quitting, so unsubscribing during
                // shutdown is skipped rather than throwing.
                if (Instance != null)
                {
                    Instance.onPause -= value;
                }
            }
        }

        public static event UnityAction<bool> OnFocus
        {
            add => Instance.onFocus += value;
            remove
            {
                if (Instance != null)
                {
                    Instance.onFocus -= value;
                }
            }
        }

        //fields
        private event UnityAction<bool> onPause;

        private event UnityAction<bool> onFocus;

        //messages
        private void OnApplicationPause(bool pauseStatus)
        {
            onPause.Dispatch(pauseStatus);
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            onFocus.Dispatch(hasFocus);
        }
    }
}

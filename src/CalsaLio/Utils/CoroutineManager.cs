/*
 * Static wrappers run coroutines on the shared singleton instance, so they last as long as that
 * object rather than the caller. All of them stop when it is destroyed.
 */
using System.Collections;
using UnityEngine;

namespace CalsaLio.Utils
{
    public class CoroutineManager : HSingleton<CoroutineManager>
    {
        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            return ((MonoBehaviour) Instance).StartCoroutine(routine);
        }

        public static void StopCoroutine(Coroutine routine)
        {
            ((MonoBehaviour) Instance).StopCoroutine(routine);
        }

        private void OnDestroy()
        {
            StopAllCoroutines();
        }
    }
}

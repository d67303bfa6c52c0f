/*
 * Keeps the GameObject alive across scene loads from the moment it wakes.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
    public class DontDestroyOnLoad : MonoBehaviour
    {
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}

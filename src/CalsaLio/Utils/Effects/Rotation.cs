/*
 * Spins the RectTransform clockwise at speed degrees per second of unscaled time; the default 400
 * makes one turn in 0.9 seconds.
 */
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    public class Rotation : MonoBehaviour
    {
        [SerializeField] private float speed = 400f;

        void Update()
        {
            RectTransform myTransform = GetComponent<RectTransform>();
            myTransform.Rotate(Vector3.forward, - Time.unscaledDeltaTime * speed);
        }
    }
}

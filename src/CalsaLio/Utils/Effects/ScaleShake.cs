/*
 * Shakes the object's scale while it is enabled. Each enable builds a sequence holding one delayed
 * shake tween repeated counts times, and OnDisable kills it, so re-enabling starts afresh.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    public class ScaleShake : MonoBehaviour
    {
        [SerializeField] private Vector3 value;
        [SerializeField] private float duration;
        [SerializeField] private float delay;
        [SerializeField] private int counts = 1;
        
        private Sequence sequence;
        
        private void OnEnable()
        {
            // A count of zero or less leaves the object still.
            if (counts <= 0)
            {
                return;
            }
            
            PlayShake();
        }

        private void PlayShake()
        {
            sequence = DOTween.Sequence();
            sequence.Append(transform.DOShakeScale(duration, value, 10).SetDelay(delay).SetLoops(counts));
            // The outer loop count is int.MaxValue, so the pattern repeats until OnDisable kills
            // it.
            sequence.SetLoops(int.MaxValue);
            sequence.Play();
        }
        
        private void OnDisable()
        {
            if (sequence != null)
            {
                sequence.Kill();
                sequence = null;
            }
        }
    }
}

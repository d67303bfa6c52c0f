/*
 * A config asset for the continue-ad option. It holds how long the button stays visible, the delay
 * before the skip button appears, the minimum gameplay time required, and an enable flag. New
 * assets start at 5, 2, 15 and enabled.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Configs
{
    [CreateAssetMenu(
        fileName = "ContinueAdConfig",
        menuName = "CalsaLio/ContinueAdConfig"
        )]
    public class ContinueAdConfig : AbstractConfig
    {
        [SerializeField] private float buttonVisibleTime = 5f;
        [SerializeField] private float timeBeforeSkipButtonShow = 2f;
        [SerializeField] private float buttonMinGameplayTime = 15f;
        [SerializeField] private bool isAdEnabled = true;
        
        public float ButtonVisibleTime => buttonVisibleTime;
        public float TimeBeforeSkipButtonShow => timeBeforeSkipButtonShow;
        public float ButtonMinGameplayTime => buttonMinGameplayTime;
        public bool IsAdEnabled => isAdEnabled;
    }
}

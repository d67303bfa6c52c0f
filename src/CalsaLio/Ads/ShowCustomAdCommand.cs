/*
 * Shows the Custom rewarded ad and tells the injected callback whether it finished; Retain keeps
 * the command alive until the matching completion arrives.
 */
using CalsaLio.Ads.Data;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.Ads {
    public class ShowCustomAdCommand : HCommand {
        [Inject] private UnityAction<bool> customAction;
        [Inject] private IAdsModel adsModel;
        
        public override void Execute() {
            // The listener is added before the show so no completion is missed; if the show fails,
            // the listener is removed and the callback is never called.
            adsModel.OnAdComplete.AddListener(OnAdComplete);
            
            if (adsModel.TryShowAd(AdPlacement.Custom)) {
                Retain();
                return;
            }
            
            Clean();
        }

        private void OnAdComplete(AdResultData resultData) {
            // Completions for other placements are ignored and the command keeps waiting.
            if (resultData.placement != AdPlacement.Custom) 
                return;

            var result = resultData.result == AdResult.Finished;
            customAction.Dispatch(result);
            Clean();
            Release();
        }

        private void Clean() {
            customAction = null;
            adsModel.OnAdComplete.RemoveListener(OnAdComplete);
        }
    }
}

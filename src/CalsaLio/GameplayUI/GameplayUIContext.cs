/*
 * Dependency context for the gameplay UI. It binds color and font views to their mediators. On the
 * map-bindings signal it runs the binding commands for the bottom bar, scores, currency, analytics
 * and the remove-ads button, and after bindings it initializes game state and continue analytics.
 */
using CalsaLio.Analytics.Commands;
using CalsaLio.Economy.Currency.Bonus.Commands;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Score;
using CalsaLio.Purchases.Commands;
using CalsaLio.Score;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
    public class GameplayUIContext : HContext
    {
        public GameplayUIContext(MonoBehaviour view) : base(view)
        {
        }
        
        protected override void mapBindings()
        {
            Debug.Log("[GameplayUIContext] mapBindings()");
            
            mediationBinder.BindView<UIColor>().ToMediator<UIColorMediator>();
            mediationBinder.BindView<UIFont>().ToMediator<UIFontMediator>();
            
            // InSequence runs these commands one after another, in the listed order.
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindBottomBarCommand>()
                .To<BindScoreViewsCommand>()
                .To<BindCurrencyViewsCommand>()
                .To<BindGameplayUIAnalyticsCommand>()
                .To<BindRemoveAdsButtonCommand>()
                .InSequence();
            
            // Runs after the map-bindings commands, so analytics setup can rely on those bindings.
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<InitGameStateAnalyticsCommand>()
                .To<InitContinueAnalyticsCommand>()
                .InSequence();
        }
    }
}

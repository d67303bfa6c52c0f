/*
 * Registers the purchases services as cross-context singletons. IPurchasesModel resolves to
 * NullPurchasesModel, which does nothing and reports no product available, and the success and
 * failure signals each get one shared instance.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands {
    public class BindPurchasesCommand : HBindCommand {
        public override void Execute() {
            injectionBinder.Bind<IPurchasesModel>().To<NullPurchasesModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnInAppPurchaseSuccessSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnInAppPurchaseFailureSignal>().ToSingleton().CrossContext();
        }
    }
}

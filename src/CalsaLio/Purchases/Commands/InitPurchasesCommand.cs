/*
 * Calls Init on whichever IPurchasesModel is bound, so purchase setup runs when this command is
 * triggered.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands {
    public class InitPurchasesCommand : HCommand {
        [Inject]
        private IPurchasesModel purchasesModel;
        
        public override void Execute() {
            purchasesModel.Init();
        }
    }
}

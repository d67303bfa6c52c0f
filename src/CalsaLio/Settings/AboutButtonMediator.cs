/*
 * On each click, asks WindowFactory to create an AboutWindow and shows it right away.
 */
using CalsaLio.Settings.About;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings {
    public class AboutButtonMediator : HButtonMediator<AboutButton> {
        [Inject]
        private WindowFactory windowFactory;
        
        protected override void OnClick() {
            windowFactory.CreateWindow<AboutWindow>().Show();
        }
    }
}

/*
 * Calls Application.Quit whenever the bound close button is clicked.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Quit {
    public class CloseApplicationButtonMediator : HButtonMediator<CloseApplicationButton> {
        protected override void OnClick() {
            Application.Quit();
        }
    }
}

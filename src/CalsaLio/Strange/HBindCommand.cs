/*
 * HCommand variant that also receives the mediation binder, for commands that bind views to
 * mediators.
 */
using strange.extensions.command.impl;
using strange.extensions.mediation.api;

namespace CalsaLio.Strange {
    public class HBindCommand : HCommand {
        [Inject]
        protected IMediationBinder mediationBinder;
    }
}

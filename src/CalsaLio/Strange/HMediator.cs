/*
 * Mediator base whose view field is filled by injection with the mediated view of type T.
 */
using strange.extensions.mediation.impl;

namespace CalsaLio.Strange
{
    public class HMediator<T> : Mediator
    {
        [Inject]
        protected T view;
    }
}

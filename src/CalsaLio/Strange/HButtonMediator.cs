/*
 * Base mediator that links an HButton's click delegate to an abstract OnClick while the mediator
 * is registered, and offers Show and Hide with the view's default delay and animation.
 */
using UnityEngine.Events;

namespace CalsaLio.Strange
{
    public abstract class HButtonMediator<T> : HMediator<T> where T : HButton
    {
        public override void OnRegister()
        {
            view.OnClick += OnClick;
        }

        public override void OnRemove()
        {
            view.OnClick -= OnClick;
        }

        protected abstract void OnClick();
        
        protected virtual void Show()
        {
            view.Show();
        }

        protected virtual void Hide()
        {
            view.Hide();
        }
    }
}

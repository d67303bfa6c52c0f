/*
 * Base mediator that forwards an HToggle's value changes to an abstract OnClick while registered,
 * and lets subclasses set the starting value through Setup.
 */
using UnityEngine.Events;

namespace CalsaLio.Strange
{
    public abstract class HToggleMediator<T> : HMediator<T> where T : HToggle
    {
        public override void OnRegister()
        {
            base.OnRegister();
            
            view.OnClick += OnClick;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            
            view.OnClick -= OnClick;
        }
        
        protected abstract void OnClick(bool value);

        protected void Setup(bool value)
        {
            view.Setup(value);
        }
    }
}

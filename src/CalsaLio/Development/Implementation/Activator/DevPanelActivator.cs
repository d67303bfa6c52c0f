/*
 * Raises OnClick for each pointer click on the object, and the empty initial delegate lets it fire
 * with no subscribers. It counts nothing itself: ClicksCount and ClicksDelays, 5 and 2 by default,
 * are only exposed.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Activator
{
    public class DevPanelActivator : View, IPointerClickHandler
    {
        public int ClicksCount => clicksCount;
        public float ClicksDelays => clicksDelays;
        
        public event UnityAction OnClick = delegate {  };
        
        [SerializeField]
        private int clicksCount = 5;
        
        [SerializeField]
        private float clicksDelays = 2f;

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            OnClick();
        }
    }
}

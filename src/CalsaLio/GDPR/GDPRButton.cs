/*
 * Base for consent buttons: wires the serialized Button's click to the subclass's Click in Start
 * and unwires it in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GDPR
{
    public abstract class GDPRButton : MonoBehaviour
    {
        [SerializeField] private Button button;


        protected abstract void Click();


        private void Start()
        {
            button.onClick.AddListener(Click);
        }


        private void OnDestroy()
        {
            button.onClick.RemoveListener(Click);
        }
    }
}

/*
 * Switches a mask object: off at Start and whenever a collider leaves the trigger, on when
 * something enters while the player's ball is thrown; Basket's waiting and pulling states also
 * drive it through BasketOrgans.
 */
using H.Games.Slings.CoreModules;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    public class BasketMask : MonoBehaviour
    {
        [SerializeField] private GameObject mask;

        private void Start()
        {
            Deactivate();
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (Core.Player.isBallThrown)
            {
                Activate();
            }
        }

        void OnTriggerExit2D(Collider2D other)
        {
            Deactivate();
        }

        public void Activate()
        {
            mask.SetActive(true);
        }

        public void Deactivate()
        {
            mask.SetActive(false);
        }
    }
}

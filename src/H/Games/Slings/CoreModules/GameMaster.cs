/*
 * Drives the basket-to-basket flow of a run. When the ball lands in a basket, OnBasketScore works
 * out whether it is the basket already held or a new one. On a new basket it swaps the current
 * basket and resets the player onto it. Unless the new basket is the first one, it then spawns the
 * next basket, raises the boundary and background by the height gained, and scores. Continue
 * restores play on the held basket after an interruption, and also resets the walls.
 */
using System.Linq;
using H.Games.Slings.Baskets;
using H.Games.Slings.Environment;
using UnityEngine;

namespace H.Games.Slings.CoreModules
{
    public class GameMaster : MonoBehaviour
    {
        private Basket currentBasket;
        private Basket nextBasket;

        public Basket CurrentBasket => currentBasket;
        public Basket NextBasket => nextBasket;

        /// <summary>
        /// Uses the scoring path for the starting basket. With no current basket yet, the height
        /// difference is 0 and the basket is treated as new.
        /// </summary>
        public void SetFirstBasket(Basket newBasket)
        {
            OnBasketScore(newBasket);
        }

        public void OnBasketScore(Basket newBasket)
        {
            // Must be read before ChangeBaskets replaces currentBasket. Otherwise a landing in a
            // new basket would always look like a return to the held one.
            bool isCurrent = newBasket == currentBasket;
            
            // Taken from the old pair before the swap. For example, an old current basket at y = 2
            // and next at y = 5 gives 3, the distance the boundary and background then move up.
            float basketDifference = GetBasketsDifference();
            if (!isCurrent)
            {
                ChangeBaskets(newBasket);
            }
            
            Core.Player.SetBasketAndReset(newBasket.transform);

            if (!CurrentBasket.isFirst)
            {
                Core.Audio.PlayBasketDunk();
            }

            if (isCurrent)
            {
                Core.ScoreController.ResetBounces();
            }
            else
            {
                if (!CurrentBasket.isFirst)
                {
                    nextBasket = Core.BasketSpawner.SpawnNext();
                    Core.Bounduary.MoveUp(basketDifference);
                    Core.Background.UpdateHeight(basketDifference);
                    Core.ScoreController.UpdateScore();
                    Core.Audio.PlayScore();
                    Core.UI.DeactivateTutorial();
                }
                else
                {
                    // The first basket finds its partner among the Baskets already in the scene.
                    // LINQ First throws if there is no other Basket besides newBasket.
                    nextBasket = FindObjectsOfType<Basket>().First(x => x != newBasket);
                }
            }
        }

        private float GetBasketsDifference()
        {
            // Unity's object truth test is false for null or destroyed baskets, so a missing
            // basket yields 0 rather than an exception.
            return currentBasket && nextBasket ? nextBasket.transform.position.y - currentBasket.transform.position.y : 0;
        }

        /// <summary>
        /// Drops the basket being left before the new one becomes current. On the very first call
        /// there is nothing to drop.
        /// </summary>
        private void ChangeBaskets(Basket newBasket)
        {
            if (currentBasket != null)
            {
                currentBasket.Drop();
            }
            currentBasket = newBasket;
        }

        /// <summary>
        /// Needs a current basket. The player is re-seated on it with colliders off and the thrown
        /// flag and bounce count cleared, so the next throw starts from scratch.
        /// </summary>
        public void Continue()
        {
            currentBasket.SetCollidersActive(false);
            currentBasket.ResetRotation();
            Core.Player.SetBasketAndReset(currentBasket.transform);
            Core.Player.isBallThrown = false;
            Core.ScoreController.ResetBounces();
            RefreshWalls();
        }

        private void RefreshWalls()
        {
            var allWalls = FindObjectsOfType<Wall>();
            
            for (int i = 0; i < allWalls.Length; i++)
            {
                allWalls[i].Refresh();
            }
        }
    }
}

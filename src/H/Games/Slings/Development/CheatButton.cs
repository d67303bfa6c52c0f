/*
 * Removes itself at start-up: Awake destroys the whole GameObject, so the button never stays in a
 * running scene.
 */
using UnityEngine.UI;
using UnityEngine;

namespace H.Games.Slings.Development
{

    public class CheatButton : MonoBehaviour
    {
        private void Awake() {
            Destroy(gameObject);
        }

        private void OnClickAction() {
        }
    }

}

/*
 * Removes its GameObject in Awake, so anything placed with this component is gone as soon as the
 * scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Slings.Development
{
    public class PresetName : MonoBehaviour
    {
        private Text nameText;

        private void Awake() {
            DestroyMe();
        }

        public void SetPresetName(string name) {
            nameText.text = name;
        }

        public void DestroyMe() {
            Destroy(gameObject);
        }
    }
}

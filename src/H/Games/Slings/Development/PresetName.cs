using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Slings.Development
{
    public class PresetName : MonoBehaviour
    {
        private Text t;

        private void Awake() {
            DestroyMe();
        }

        public void SetPresetName(string name) {
            t.text = name;
        }

        public void DestroyMe() {
            Destroy(gameObject);
        }
    }
}

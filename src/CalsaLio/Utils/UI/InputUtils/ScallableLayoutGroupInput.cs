using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI.InputUtils
{
    /// <summary>
    /// Created for InputField that supports vertical or horizontal layout groups.
    /// With this component the Layout Group will be refreshed with a new size at any change of the Input.
    /// </summary>
    [RequireComponent(typeof(InputField))]
    public class ScallableLayoutGroupInput : MonoBehaviour
    {
        [SerializeField] private LayoutGroup layoutGroup;

        private void Start()
        {
            TryFindLayoutGroup();
            AddListenerToInput();
        }

        private void TryFindLayoutGroup()
        {
            if (layoutGroup == null)
            {
                layoutGroup = GetComponentInParent<LayoutGroup>();
            }
        }

        private void AddListenerToInput()
        {
            InputField inputField = GetComponent<InputField>();
            inputField.onValueChanged.AddListener(RefreshLayoutGroup);
        }

        private void RefreshLayoutGroup(string value)
        {
            layoutGroup.enabled = false;
            layoutGroup.enabled = true;
        }
    }
}

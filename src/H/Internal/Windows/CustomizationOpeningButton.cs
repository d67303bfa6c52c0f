/*
 * Opens the customization window with the local game save, read at the moment of the click.
 */
using H.Common;
using JetBrains.Annotations;
using UnityEngine;

namespace H.Internal.Windows
{
    public class CustomizationOpeningButton : MonoBehaviour
    {
        [UsedImplicitly]
        public void OpenCustomization() {
            var save = HCommon.Save.GetLocalGameSave<GameSaveData>();
            HCommon.Windows.OpenCustomization(save);
        }
    }
}

/*
 * Text component whose font can be swapped at runtime through SetFont.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI
{
    [RequireComponent(typeof(Text))]
    public class UIFont : View
    {
        public void SetFont(Font font)
        {
            var text = GetComponent<Text>();
            text.font = font;
        }
    }
}

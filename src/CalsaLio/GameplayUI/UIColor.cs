/*
 * Graphic that takes its color from its role. SetColor applies the color to the required Graphic
 * and then raises OnChangeColor so that listeners can follow.
 */
using CalsaLio.GameplayUI.Config;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI
{
    [RequireComponent(typeof(Graphic))]
    public class UIColor : View
    {
        [SerializeField] private GameplayUIColorType type;

        public GameplayUIColorType Type => type;

        public event UnityAction<Color> OnChangeColor;

        public void SetColor(Color color)
        {
            var graphic = GetComponent<Graphic>();
            graphic.color = color;
            OnChangeColor.Dispatch(color);
        }
    }
}

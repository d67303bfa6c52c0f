/*
 * Asset holding the gameplay UI font and one color per UI role. GetColor looks a role up in a
 * dictionary built lazily from the serialized list and falls back to the default color when the
 * role is missing.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace CalsaLio.GameplayUI.Config
{
    [CreateAssetMenu(fileName = "GameplayUIConfig", menuName = "CalsaLio/GameplayUIConfig")]
    public class GameplayUIConfig : AbstractConfig
    {
        public Font defaultFont;
        /// <summary>
        /// Initial entries for a new asset; each role starts at the default color and can be edited
        /// in the inspector.
        /// </summary>
        [SerializeField] private GameplayUIColorData[] colors = 
        {
            new GameplayUIColorData(GameplayUIColorType.MainColor, DEFAULT_COLOR),
            new GameplayUIColorData(GameplayUIColorType.ResumeButton, DEFAULT_COLOR),
            new GameplayUIColorData(GameplayUIColorType.ContinueBackground, DEFAULT_COLOR),
            new GameplayUIColorData(GameplayUIColorType.ContinueOutline, DEFAULT_COLOR),
            new GameplayUIColorData(GameplayUIColorType.TopBar, DEFAULT_COLOR)
        };

        private static readonly Color DEFAULT_COLOR = new Color(0.945f, 0f, 0.059f, 1f);
        private Dictionary<GameplayUIColorType, Color> colorsDictionary;

        private Dictionary<GameplayUIColorType, Color> ColorsDictionary
        {
            get
            {
                if (colorsDictionary == null)
                {
                    // Built once on first use, so later changes to the colors array on this
                    // instance are not seen, and ToDictionary throws if two entries share a type.
                    colorsDictionary = colors.ToDictionary(q => q.type, q => q.color);
                }

                return colorsDictionary;
            }
        }

        public Color GetColor(GameplayUIColorType type)
        {
            if (ColorsDictionary.ContainsKey(type))
            {
                return ColorsDictionary[type];
            }
            // Roles absent from the list still get a color instead of an error.
            return DEFAULT_COLOR;
        }
    }
}

/*
 * A serializable pair of a GameplayUIColorType and a Color; both fields are public so Unity stores
 * and edits them.
 */
using System;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    [Serializable]
    public class GameplayUIColorData
    {
        public GameplayUIColorType type;
        public Color color;

        public GameplayUIColorData(GameplayUIColorType type, Color color)
        {
            this.type = type;
            this.color = color;
        }
    }
}

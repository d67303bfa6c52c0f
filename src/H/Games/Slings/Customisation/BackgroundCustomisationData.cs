/*
 * Serializable entry describing one background option: the sprites for the bottom and the
 * repeating tile, and a glow colour. The glow colour defaults to white when not set in the
 * inspector.
 */
using System;
using UnityEngine;

namespace H.Games.Slings.Customisation {

    [Serializable]
    public class BackgroundCustomisationData {

        [SerializeField] private Sprite bottomSprite;
        [SerializeField] private Sprite tileSprite;
        [SerializeField] private Color glowColor = Color.white;

        public Sprite TileSprite => tileSprite;
        public Sprite BottomSprite => bottomSprite;
        public Color GlowColor => glowColor;

    }

}

/*
 * Serializable entry for one basket look, holding the top and front sprites drawn by the two box
 * customisation components.
 */
using System;
using UnityEngine;

namespace H.Games.Slings.Customisation {

    [Serializable]
    public class BasketCustomisationData {

        [SerializeField] private Sprite topSprite;
        [SerializeField] private Sprite frontSprite;

        public Sprite FrontSprite => frontSprite;
        public Sprite TopSprite => topSprite;

    }

}

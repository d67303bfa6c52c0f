/*
 * Pairs a customization item ID with its icon sprite for the asset config list.
 */
using System;
using CalsaLio.API;
using UnityEngine;

namespace CalsaLio.Economy
{
    [Serializable]
    public class CustomizationItemAssetsData
    {
        public CustomizationID id;
        public Sprite icon;
    }
}

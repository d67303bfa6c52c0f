/*
 * Pairs an image link with a deep link as a serializable value type, so Unity can store it in
 * serialized data.
 */
#region Using Directives

using System;
using UnityEngine;

#endregion

namespace H.Framework.Interstitial
{
    [Serializable]
    public struct InterstitialElement
    {
        [SerializeField] public string imageLink;
        [SerializeField] public string deepLink;

        public InterstitialElement(string imageLink, string deepLink)
        {
            this.imageLink = imageLink;
            this.deepLink  = deepLink;
        }
    }
}

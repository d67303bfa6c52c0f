/*
 * Serializable link between a window name, its window object and a URL.
 */
using System;
using UnityEngine;

namespace H.Framework.GDPR
{
    [Serializable]
    public struct WindowMapping
    {
        public string windowLink;
        public GameObject window;
        public string url;
    }
}

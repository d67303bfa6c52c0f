/*
 * A mediated View that exposes the Window on its own object, looking it up on first use and
 * caching it.
 */
using strange.extensions.dispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Windows.Audio
{
    [RequireComponent(typeof(Window))]
    public class WindowSound : View
    {
        private Window window;

        public Window TargetWindow => window != null ? window : window = GetComponent<Window>();
    }
}

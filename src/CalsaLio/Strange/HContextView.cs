/*
 * Creates the context of type T in Awake, passing this view as the only constructor argument, and
 * starts it in Start unless autoStartContext is cleared. T therefore needs a public constructor
 * taking one view.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace CalsaLio.Strange
{
    public class HContextView<T> : ContextView where T : HContext
    {
        [SerializeField] private bool autoStartContext = true;
        
        private void Awake()
        {
            context = (T) System.Activator.CreateInstance(typeof(T), new []{ this });
        }

        private void Start()
        {
            if (autoStartContext == true)
            {
                context.Start();
            }
        }
    }
}

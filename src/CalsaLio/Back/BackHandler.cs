/*
 * Lets a UI button answer the hardware back key: each enabled handler registers with BackManager,
 * which orders them with Compare and triggers only the first by dispatching its button's click
 * signal.
 */
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI.Extensions;

namespace CalsaLio.Back
{
    [RequireComponent(typeof(HButton))]
    public class BackHandler : View
    {
        public void Back()
        {
            GetComponent<HButton>().OnClick.Dispatch();
        }
        
        private void OnEnable()
        {
            BackManager.RegisterHandler(this);
        }

        private void OnDisable()
        {
            BackManager.RemoveHandler(this);
        }

        private int GetRelativeDepth()
        {
#pragma warning disable CS0618 // Type or member is obsolete
            return GetComponent<CanvasRenderer>().relativeDepth;
#pragma warning restore CS0618 // Type or member is obsolete
        }

        private Canvas GetParentCanvas()
        {
            return GetComponent<RectTransform>().GetParentCanvas();
        }

        /// <summary>
        /// Orders handlers topmost first: a higher canvas renderOrder wins, and ties go to the
        /// higher relativeDepth. Example: renderOrder 2 for h1 and 5 for h2 gives 3, a positive
        /// result, so h2 sorts ahead.
        /// </summary>
        public static int Compare(BackHandler h1, BackHandler h2)
        {
            Canvas c1 = h1.GetParentCanvas();
            Canvas c2 = h2.GetParentCanvas();

            if (c1.renderOrder != c2.renderOrder)
            {
                return c2.renderOrder - c1.renderOrder;
            }
            else
            {
                return h2.GetRelativeDepth() - h1.GetRelativeDepth();
            }
        }
    }
}

/*
 * Base for shop windows. Each time the window is shown, it destroys the existing pack entries in
 * the scroll content, then calls the subclass's UpdatePacksList to fill it again.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace H.Internal.Windows
{
    public abstract class WindowShop : WindowFromPoint
    {
        [SerializeField]
        protected ScrollRect packsScroll;

        [SerializeField]
        protected GameObject topCurrencyPackPrefab;

        [SerializeField]
        protected GameObject currencyPackPrefab;

        [SerializeField]
        protected GameObject videoPackPrefab;

        protected override void OnShow() {
            base.OnShow();

            RemoveOldPacks();
            UpdatePacksList();
        }

        protected abstract void UpdatePacksList();

        protected void RemoveOldPacks() {
            var packsList = packsScroll.content;

            // Destroy is deferred to the end of the frame, so childCount stays the same during the
            // loop and indexing by i reaches every old child.
            for (int i = 0; i < packsList.childCount; i++) {
                Destroy(packsList.GetChild(i).gameObject);
            }
        }
    }
}

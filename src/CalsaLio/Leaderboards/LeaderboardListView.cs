/*
 * Grows or shrinks its child rows to match a requested count, adding at most one prefab instance
 * per frame in a coroutine run on CoroutineManager. A new refresh stops any refresh still running,
 * and destroying the view stops it too.
 */
using System.Collections;
using CalsaLio.Utils;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardListView : View
    {
        [SerializeField] private LeaderboardNodeView nodePrefab;
        private Coroutine refreshingCoroutine;

        public void RefreshList(int nodesCount)
        {
            if (refreshingCoroutine != null)
            {
                CoroutineManager.StopCoroutine(refreshingCoroutine);
            }

            refreshingCoroutine = CoroutineManager.StartCoroutine(ProcessRefreshing(nodesCount));
        }
        
        private IEnumerator ProcessRefreshing(int nodesCount)
        {
            // Starts from the current child count, so existing rows are reused; e.g. with 3
            // children and nodesCount 5, two rows are added over two frames.
            for (int i = transform.childCount; i < nodesCount; i++)
            {
                Instantiate(nodePrefab, transform);
                yield return null;
            }

            // Removal runs only after all additions, and takes the children at index nodesCount
            // and above. Destroy is deferred to the end of the frame, so childCount stays fixed
            // during this loop.
            for (int i = nodesCount; i < transform.childCount; i++)
            {
                var deleteObject = transform.GetChild(i).gameObject;
                Destroy(deleteObject);
            }
        }

        protected override void OnDestroy()
        {
            // The coroutine runs on CoroutineManager, not on this object, so it would outlive the
            // view unless stopped here.
            if (refreshingCoroutine != null)
            {
                CoroutineManager.StopCoroutine(refreshingCoroutine);
            }
            base.OnDestroy();
        }
    }
}

/*
 * Keeps the enabled back handlers in one static list. From the first registration on, a coroutine
 * that is never stopped polls Escape every frame, and on release it presses only the topmost
 * handler.
 */
using System.Collections;
using System.Collections.Generic;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Back
{
    public static class BackManager
    {
        private static readonly List<BackHandler> handlers = new List<BackHandler>();
        private static Coroutine coroutine;

        public static void RegisterHandler(BackHandler handler)
        {
            // A handler enabled twice is still listed once.
            if (!handlers.Contains(handler))
            {
                handlers.Add(handler);
            }

            TryStartUpdate();
        }

        public static void RemoveHandler(BackHandler handler)
        {
            handlers.Remove(handler);
        }

        private static void Refresh()
        {
            handlers.Sort(BackHandler.Compare);
        }

        private static void TryStartUpdate()
        {
            if (coroutine == null)
            {
                coroutine = CoroutineManager.StartCoroutine(Update());
            }
        }

        private static IEnumerator Update()
        {
            while (true)
            {
                CheckInput();

                yield return null;
            }
        }

        private static void CheckInput()
        {
            if (Input.GetKeyUp(KeyCode.Escape) && handlers.Count > 0)
            {
                // Sorting at press time, not at registration, picks up render order changes made
                // while handlers were already listed.
                Refresh();
                handlers[0].Back();
            }
        }
    }
}

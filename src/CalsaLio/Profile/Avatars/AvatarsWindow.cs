/*
 * Avatar picker window. On each show it stops any earlier spawning and adds AvatarsCount
 * choose-avatar buttons to the container, one per frame. Each button's sibling index becomes its
 * avatar id, so container order defines the id mapping.
 */
using System.Collections;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindow : Window
    {
        [SerializeField] private ChooseAvatarButton buttonPrefab;
        [SerializeField] private Transform buttonsContainer;

        public int AvatarsCount { get; set; }

        protected override void OnShow()
        {
            StopAllCoroutines();
            StartCoroutine(ProcessRefreshing());
        }

        private IEnumerator ProcessRefreshing()
        {
            for (int i = 0; i < AvatarsCount; i++)
            {
                Instantiate(buttonPrefab, buttonsContainer);
                yield return null;
            }
        }
    }
}

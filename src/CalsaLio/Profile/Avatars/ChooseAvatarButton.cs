/*
 * One avatar option: its sibling index is its avatar id, the frame object marks the current
 * choice, and the image shows the sprite its mediator sets.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Profile.Avatars
{
    public class ChooseAvatarButton : HButton
    {
        [SerializeField] private GameObject frameObject;
        [SerializeField] private Image avatarImage;
        
        public int AvatarId => transform.GetSiblingIndex();

        public bool IsCurrent
        {
            set { frameObject.SetActive(value); }
        }

        public void SetSprite(Sprite sprite)
        {
            avatarImage.sprite = sprite;
        }
    }
}

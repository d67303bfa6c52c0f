/*
 * Image-backed view showing the given avatar sprite; the Image component is looked up on first use
 * and cached.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Profile.Avatars
{
    [RequireComponent(typeof(Image))]
    public class CurrentAvatarView : View
    {
        private Image image;

        private Image Image
        {
            get { return image != null ? image : image = GetComponent<Image>(); }
        }
        
        public void SetSprite(Sprite sprite)
        {
            Image.sprite = sprite;
        }
    }
}

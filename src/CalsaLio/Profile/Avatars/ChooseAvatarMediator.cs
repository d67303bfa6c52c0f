/*
 * Drives one avatar option. On register it loads the sprite for the button's id, frames the button
 * if the id matches the profile's avatar, and tracks later OnAvatar changes. A click assigns the
 * id to profile.Avatar; the frame then follows whenever the profile raises OnAvatar.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class ChooseAvatarMediator : HButtonMediator<ChooseAvatarButton>
    {
        [Inject] private IProfileModel profile;
        [Inject] private AvatarsFactory avatarsFactory;

        public override void OnRegister()
        {
            base.OnRegister();
            profile.OnAvatar.AddListener(OnChangeCurrentAvatar);
            ConstructButton();
        }

        private void ConstructButton()
        {
            Sprite sprite = avatarsFactory.GetAvatar(view.AvatarId);
            view.SetSprite(sprite);
            OnChangeCurrentAvatar(profile.Avatar);
        }

        private void OnChangeCurrentAvatar(int avatarId)
        {
            // A button is framed only when its id equals the given avatar id.
            view.IsCurrent = avatarId == view.AvatarId;
        }

        protected override void OnClick()
        {
            profile.Avatar = view.AvatarId;
        }
        
        public override void OnRemove()
        {
            base.OnRemove();
            profile.OnAvatar.RemoveListener(OnChangeCurrentAvatar);
        }
    }
}

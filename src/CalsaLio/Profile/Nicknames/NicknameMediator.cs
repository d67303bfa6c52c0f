/*
 * Links the nickname input to the profile. It shows the current nickname, follows OnNickname
 * changes, and writes the player's finished edits back to the profile.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Nicknames
{
    public class NicknameMediator : HMediator<NicknameView>
    {
        [Inject] private IProfileModel profile;

        public override void OnRegister()
        {
            SetNickname(profile.Nickname);
            profile.OnNickname.AddListener(SetNickname);
            view.OnInput += OnInput;
        }

        private void SetNickname(string nickname)
        {
            view.Nickname = nickname;
        }

        private void OnInput(string nickname)
        {
            profile.Nickname = nickname;
            // If profile.Nickname does not read back as the typed text, the field is overwritten
            // with the stored value so the view matches the profile.
            if (!nickname.Equals(profile.Nickname))
            {
                view.Nickname = profile.Nickname;
            }
        }

        public override void OnRemove()
        {
            profile.OnNickname.RemoveListener(SetNickname);
            view.OnInput -= OnInput;
        }
    }
}

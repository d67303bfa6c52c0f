/*
 * Contract for the player's nickname and integer avatar index, each paired with its change signal.
 */
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;

namespace CalsaLio.Profile
{
    public interface IProfileModel
    {
        NicknameChangedSignal OnNickname { get; }
        string Nickname { get; set; }
        
        AvatarChangedSignal OnAvatar { get; }
        int Avatar { get; set; }

        void Init();
    }
}

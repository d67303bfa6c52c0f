/*
 * Command run on AvatarChangedSignal that writes the injected avatar index to the player's
 * leaderboard entry.
 */
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    public class UpdateLeaderboardAvatarCommand : HCommand
    {
        [Inject] private int avatar;
        [Inject] private ILeaderboardModel leaderboard;

        public override void Execute()
        {
            leaderboard.SetMyAvatar(avatar);
        }
    }
}

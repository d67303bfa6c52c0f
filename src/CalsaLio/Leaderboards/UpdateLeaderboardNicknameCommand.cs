/*
 * Command run on NicknameChangedSignal that writes the injected nickname to the player's
 * leaderboard entry.
 */
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    public class UpdateLeaderboardNicknameCommand : HCommand
    {
        [Inject] private string nickname;
        [Inject] private ILeaderboardModel leaderboard;

        public override void Execute()
        {
            leaderboard.SetMyNickname(nickname);
        }
    }
}

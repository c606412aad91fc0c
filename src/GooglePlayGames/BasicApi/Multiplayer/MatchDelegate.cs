/*
 * Callback type that receives a turn-based match and a flag named shouldAutoLaunch.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}

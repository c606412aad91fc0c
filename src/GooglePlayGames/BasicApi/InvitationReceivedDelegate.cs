/*
 * Callback type that receives a multiplayer invitation and a flag named shouldAutoAccept.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Multiplayer.Invitation invitation, bool shouldAutoAccept);
}

// Stand-in for the Google Play Games plugin types that the game's delegates and AppStateClient
// name: declarations only, since nothing calls any of them.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
	public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener { }
}

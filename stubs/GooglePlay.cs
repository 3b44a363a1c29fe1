// A plain stand-in for the Android Native plugin's Play Games classes, a sign-in and leaderboard
// service that is not rebuilt here: connect() always connects, and what would be shown or submitted
// is printed.
using UnityEngine;

public class Singletone<T> where T : new()
{
	public static readonly T instance = new T();
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection
{
	public static GPConnectionState state;

	public void start(int clients)
	{
	}

	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
	}
}

public class GooglePlayManager
{
	public void showLeaderBoardsUI() => Debug.Log("Play Games leaderboards shown");

	public void submitScore(string leaderboardName, long score) => Debug.Log("Play Games: score " + score + " submitted to " + leaderboardName);
}

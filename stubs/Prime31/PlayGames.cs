// Stand-in for the Play Games plug-in: no sign-in service is reached. authenticate signs the player
// in here and raises GPGManager.authenticationSucceededEvent; the boards it would show are printed.
using System;
using UnityEngine;

public static class PlayGameServices
{
	static bool signedIn;

	public static void init(string clientId, bool appState, bool fetchMetadata, bool pauseWhileShowing) { Debug.Log("[play games] set up"); }
	public static bool isSignedIn() { return signedIn; }

	public static void authenticate()
	{
		signedIn = true;
		Debug.Log("[play games] signed in");
		if (P31RestKit.GPGManager.authenticationSucceededEvent != null) P31RestKit.GPGManager.authenticationSucceededEvent("player");
	}

	public static void showAchievements() { Debug.Log("[play games] shows the achievements"); }
	public static void showLeaderboard(string leaderboardId) { Debug.Log("[play games] shows the leaderboard " + leaderboardId); }
}

namespace P31RestKit
{
	public static class GPGManager
	{
		public static Action<string> authenticationSucceededEvent;
	}
}

// Stand-ins for the outside services the game calls: the sign-in service (PlayGameServices), the
// ads, more-games and sharing SDK (gameConfigs), the leaderboard and achievements (GSConfig) and
// online multiplayer with Facebook (GameConfigs2015). They reach no server: each logs what it was
// asked through Debug.Log.
using System;
using UnityEngine;

public static class PlayGameServices
{
	static bool signedIn;

	public class PlayerInfo
	{
		public string name;
	}

	public static bool isSignedIn () => signedIn;

	public static void authenticate ()
	{
		Debug.Log ("PlayGameServices.authenticate");
		signedIn = true;
	}

	/// <summary>The local player: this machine's user.</summary>
	public static PlayerInfo getLocalPlayerInfo () => new PlayerInfo { name = Environment.UserName };
}

public class gameConfigs
{
	public static gameConfigs mee = new gameConfigs ();
	public static string MENU_page = "MENU_page", LEVELCOMPLETE_page = "LEVELCOMPLETE_page";

	public void runActions (string page) { Debug.Log ("gameConfigs.runActions " + page); }
	public void hideGplusBar () { Debug.Log ("gameConfigs.hideGplusBar"); }
	public static void moreGames () { Debug.Log ("gameConfigs.moreGames"); }
	public void shareWhatsapp (string text) { Debug.Log ("gameConfigs.shareWhatsapp " + text); }
	public void shareTwitter (string text) { Debug.Log ("gameConfigs.shareTwitter " + text); }
	public void shareFBMessenger (string text) { Debug.Log ("gameConfigs.shareFBMessenger " + text); }
}

public class GSConfig
{
	public static GSConfig mee = new GSConfig ();

	public void SubmitScore (int score) { Debug.Log ("GSConfig.SubmitScore " + score); }
	public static void checkAchievments () { Debug.Log ("GSConfig.checkAchievments"); }
}

public class GameConfigs2015
{
	public static GameConfigs2015 mee = new GameConfigs2015 ();

	public void sendMyMessage (string kind, string value) { Debug.Log ("GameConfigs2015.sendMyMessage " + kind + " " + value); }
	public static void shareNew () { Debug.Log ("GameConfigs2015.shareNew"); }
}

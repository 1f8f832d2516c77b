/*
 * Tests the menu, results, pause, settings, stats and small helper scripts by building just the
 * objects each script reads, then tapping and running time through Host. Results forces a finished
 * level with chosen play time, kills and shots, and Stars counts the result stars that received a
 * sprite. Tests that repeat a scenario call Fresh between rounds, because a scene load or an
 * earlier result changes the shared state. PlayerPrefs and the Log text carry the side effects
 * under test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
	/// <summary>
	/// Every helper object is named o, which the level-load test relies on.
	/// </summary>
	static GameObject O () => Level.Obj ("o", 0, 0, 0);

	// A level whose results open after the given play time and counts (one enemy).
	static Level Results (int seconds, int kills, int shots)
	{
		Level l = new Level ();
		Host.Step ();
		menu.GameStatus = menu.In_complete;
		Controller3DExample.displaySeconds = seconds;
		tankgun.killCount = kills;
		tankgun.shootCount = shots;
		l.results.SetActive (true);
		Host.Step ();
		return l;
	}

	/// <summary>
	/// A star counts as earned when its SpriteRenderer has a sprite.
	/// </summary>
	static int Stars (Level l) => l.results.GetComponent<levelComplete> ().allStars.Count (s => s.GetComponent<SpriteRenderer> ().sprite != null);

	static string Tap (GameObject button)
	{
		Level.TapOn (button);
		// 0.04 s is enough for a button to act; an empty name means no scene was loaded.
		Host.Run (0.04f);
		return Application.loadedLevelName;
	}

	[Fact]
	public void AnimatedTitleIgnoresTapsBefore2sHandsOverToWaypointsAt3sAndATapLoadsPlayerSelection ()
	{
		Level.Gui ("taptocontinue", 0.4f, -0.2f);
		GameObject t = O ();
		menu m = t.AddComponent<menu> ();
		t.AddComponent<Animator> ();
		t.AddComponent<wpobstacle> ().enabled = false;
		m.HeroTank = m.AirBomb = m.AirBomb2 = m.DestroyWall = m.particleWall = O ();
		m.Abpos = m.Abpos2 = O ().transform;
		m.stonestoexplode = Enumerable.Range (0, 7).Select (i => O ()).ToArray ();
		m.Afterstonestoexplode = m.stonestoexplode.Select (s => O ().transform).ToArray ();
		m.fadeelements = m.stonestoexplode;
		// Taps before 2 s are ignored; by 3.1 s the Animator has stopped and the waypoint walker
		// has taken over, so the next tap loads player_selection.
		Host.Tap (10, 10);
		Host.Run (1.9f);
		Assert.Equal ("", Application.loadedLevelName);
		Host.Run (1.2f);
		Assert.False (t.GetComponent<Animator> ().enabled);
		Assert.True (t.GetComponent<wpobstacle> ().enabled);
		Host.Tap (10, 10);
		Host.Run (0.04f);
		Assert.Equal ("player_selection", Application.loadedLevelName);
	}

	[Fact]
	public void ResultsStoreCoinsShowTextsStarsAndRewardUnlockTheNextLevelAndSubmitTheScore ()
	{
		// 50 coins plus the 100 reward give the 150 that is stored, shown and submitted.
		PlayerPrefs.SetInt (gameEnum.TotalCoins, 50);
		Level l = Results (30, 1, 4);
		levelComplete lc = l.results.GetComponent<levelComplete> ();
		Assert.Equal ("1", lc.killCount_txt.text);
		Assert.Equal ("100%", lc.Accuracy_txt.text);
		Assert.Equal ("100", lc.reward_txt.text);
		Assert.Equal (3, Stars (l));
		Assert.Equal (3, PlayerPrefs.GetInt (gameEnum.lvlStars_w1[1]));
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.levelsunlocked_w1));
		Assert.Equal (150, PlayerPrefs.GetInt (gameEnum.TotalCoins));
		Assert.Equal ("150", l.controller.Tcoins_txt.text);
		Assert.Contains ("SubmitScore 150", Log.ToString ());
		Assert.Contains ("checkAchievments", Log.ToString ());
		Assert.DoesNotContain ("LEVELCOMPLETE_page", Log.ToString ());
		// The LEVELCOMPLETE_page call comes only 1.6 s later, and offline wins are not counted.
		Host.Run (1.6f);
		Assert.Contains ("LEVELCOMPLETE_page", Log.ToString ());
		Assert.Equal (0, PlayerPrefs.GetInt (gameEnum.TotalWins));
	}

	[Fact]
	public void TheSecondStarNeedsAtMost45SecondsAndTheThirdAtLeast45PercentAccuracy ()
	{
		// (1 enemy + 8) * 100 / (1 kill * 20 shots) = 45 %.
		Assert.Equal (3, Stars (Results (45, 1, 20)));
		Fresh ();
		// 46 s misses the time star, and 900 / 21 shots is 42 % in integer division, which misses
		// the accuracy star and leaves one star.
		Assert.Equal (1, Stars (Results (46, 1, 21)));
	}

	[Fact]
	public void AWeakerReplayOfAnEarlierLevelKeepsTheBestStarsAndUnlocksNothing ()
	{
		PlayerPrefs.SetInt (gameEnum.lvlStars_w1[1], 3);
		PlayerPrefs.SetInt (gameEnum.levelsunlocked_w1, 3);
		// 50 s and 900 / 30 = 30 % earn one star, below the stored three; coins still rise from 0
		// by the reward of 100.
		Results (50, 1, 30);
		Assert.Equal (3, PlayerPrefs.GetInt (gameEnum.lvlStars_w1[1]));
		Assert.Equal (3, PlayerPrefs.GetInt (gameEnum.levelsunlocked_w1));
		Assert.Equal (100, PlayerPrefs.GetInt (gameEnum.TotalCoins));
	}

	[Fact]
	public void OnlineResultsCountAWinHideNextAndRetryAndPayFromTheOnlineTable ()
	{
		Player_Selection.SinglePlayer = false;
		Player_Selection.multipalyer_google = true;
		// A win without firing: no shots to divide by.
		Level l = Results (30, 1, 0);
		// With no shots the accuracy reads 0% instead of dividing by zero.
		levelComplete lc = l.results.GetComponent<levelComplete> ();
		Assert.Equal ("0%", lc.Accuracy_txt.text);
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.TotalWins));
		Assert.Null (GameObject.Find ("next"));
		Assert.False (lc.retryBtn.activeSelf);
		// Next is destroyed and retry is hidden, and level selection moves into retry's spot.
		Assert.Equal (lc.retryBtn.transform.localPosition, lc.lvlselection_btn.transform.localPosition);
		Assert.Contains (int.Parse (lc.reward_txt.text), LevelSelection.RewardAmount_mult);
		// Coins started at 0, so the total equals the one reward drawn from RewardAmount_mult.
		Assert.Equal (lc.reward_txt.text, "" + PlayerPrefs.GetInt (gameEnum.TotalCoins));
		Assert.Equal ("levelselection_new", Tap (lc.lvlselection_btn));
	}

	[Fact]
	public void ResultsButtonsLoadTheirScenesAndSharesReachTheSdk ()
	{
		foreach (var (button, scene) in new[] { ("retry", "level1_1"), ("next", "level1_2"), ("menu", "player_selection") })
		{
			// Each button loads a scene, so every round rebuilds from Fresh.
			Fresh ();
			Results (30, 1, 1);
			Assert.Equal (scene, Tap (GameObject.Find (button)));
		}
		Fresh ();
		Results (30, 1, 1);
		foreach (string share in new[] { "fb", "watsapp", "twitter", "fb_msngr" })
		{
			// Shares load nothing and are checked only through the logged calls below.
			Assert.Equal ("", Tap (GameObject.Find (share)));
		}
		Assert.Contains ("shareNew", Log.ToString ());
		foreach (string s in new[] { "Whatsapp", "Twitter", "FBMessenger" })
		{
			Assert.Contains ("share" + s + " I love playing Tank Wars 3D(Multiplayer game),Try Now.. http://tankwars.example/", Log.ToString ());
		}
	}

	// A level paused through the controller's pause button.
	static Level Paused ()
	{
		Level l = new Level ();
		Host.Step ();
		// The pause button is tapped on the level's own controller, and 0.1 s lets the overlay
		// open.
		Level.TapOn (l.controller.pause_btn);
		Host.Run (0.1f);
		return l;
	}

	[Fact]
	public void PauseStopsTheGameAndTheOverlayContinuesRetriesShowsMoreGamesOrGoesToTheMenu ()
	{
		Level l = Paused ();
		pauseHolder p = l.pause.GetComponent<pauseHolder> ();
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (menu.In_pause, menu.GameStatus);
		Assert.False (l.controller.IngameHolder.activeSelf);
		Assert.True (l.pause.activeSelf);
		Level.TapOn (p.continue_btn);
		// Continue restores time and the in-game HUD by 0.46 s, but the status returns to In_game
		// only about 0.1 s later, and the taps fire no shot.
		Host.Run (0.46f);
		Assert.Equal (1, Time.timeScale);
		Assert.True (l.controller.IngameHolder.activeSelf);
		Assert.False (l.pause.activeSelf);
		Assert.Equal (menu.In_pause, menu.GameStatus);
		Host.Run (0.1f);
		Assert.Equal (menu.In_game, menu.GameStatus);
		Assert.Equal (0, tankgun.shootCount);

		foreach (var (button, scene) in new (System.Func<pauseHolder, GUITexture>, string)[] { (q => q.mg_btn, ""), (q => q.retry_btn, "level1_1"), (q => q.menu_btn, "player_selection") })
		{
			Fresh ();
			l = Paused ();
			Level.TapOn (button (l.pause.GetComponent<pauseHolder> ()));
			Host.Run (0.04f);
			Assert.Equal (scene, Application.loadedLevelName);
			// More games keeps time stopped, while retry and menu set timeScale back to 1 as they
			// load.
			Assert.Equal (scene == "" ? 0 : 1, Time.timeScale);
		}
		Assert.Contains ("moreGames", Log.ToString ());
	}

	[Fact]
	public void SettingsClickOn3DTapsSlideTheControlsBoardInAndHomeLoadsTheMenu ()
	{
		Level.Camera ();
		AudioSource click = O ().AddComponent<AudioSource> ();
		click.gameObject.AddComponent<Btn_Sound> ();
		GameObject box = Level.Obj ("box", 2, 0, 0);
		box.AddComponent<BoxCollider> ();
		settings s = O ().AddComponent<settings> ();
		s.setng_board = O ();
		s.cntrl_board = Level.Obj ("controls", -3, 0, 0);
		s.homebtn = Level.Gui ("home", 0.1f, 0.1f);
		s.mg_btn = Level.Gui ("more games", 0.3f, 0.1f);
		s.cntrl_btn = Level.Gui ("controls", 0.5f, 0.1f);
		Host.Step ();
		Assert.False (click.isPlaying);
		// A tap on the 3D box, not on a GUI button, plays the Btn_Sound click.
		Level.TapOn (box);
		Host.Run (0.04f);
		Assert.True (click.isPlaying);
		Level.TapOn (s.cntrl_btn);
		// After 0.6 s the settings board has slid to x 5 and the controls board from -3 to about
		// 0.26.
		Host.Run (0.6f);
		Assert.Equal (5, s.setng_board.transform.position.x);
		Assert.Equal (0.26f, s.cntrl_board.transform.position.x, 3);
		// Home must restore time even when it was stopped.
		Time.timeScale = 0;
		Level.TapOn (s.homebtn);
		Host.Run (0.04f);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("player_selection", Application.loadedLevelName);
	}

	static statsBoard Stats (int wins)
	{
		PlayerPrefs.SetInt (gameEnum.TotalWins, wins);
		// The second text is compared against DisplayCountry.mee, so a DisplayCountry is added
		// before the board starts.
		O ().AddComponent<DisplayCountry> ();
		statsBoard b = O ().AddComponent<statsBoard> ();
		// Six texts in order: name, country, plays, wins, losses and rank.
		b.Stats_txt = Enumerable.Range (0, 6).Select (i => O ().AddComponent<GUIText> ()).ToArray ();
		Host.Step ();
		return b;
	}

	[Fact]
	public void StatsBoardSignsInAndShowsNameCountryCountsAndRank ()
	{
		// At width 1280 the name, country and rank use size 32 and the counts use 25.
		Screen.width = 1280;
		PlayerPrefs.SetInt (gameEnum.TotalNoofPlays, 20);
		PlayerPrefs.SetInt (gameEnum.TotalLoss, 7);
		statsBoard b = Stats (0);
		string[] texts = b.Stats_txt.Select (t => t.text).ToArray ();
		Assert.Equal (new[] { System.Environment.UserName, DisplayCountry.mee.countryDetection.countryName, "20", "0", "7", "Soldier" }, texts);
		Assert.Equal (new[] { 32, 32, 25, 25, 25, 32 }, b.Stats_txt.Select (t => t.fontSize));
		Assert.Contains ("authenticate", Log.ToString ());
	}

	[Fact]
	public void TheRankRisesAt5_10_15And21Wins ()
	{
		// Four wins stay Soldier; 5, 10, 15 and 21 wins each step up a rank, and 20 is still
		// Commander.
		string[] ranks = { "Soldier", "Colonel", "Lieutenant", "Commander", "Commander", "Chief" };
		int[] wins = { 4, 5, 10, 15, 20, 21 };
		Assert.Equal (ranks, wins.Select (w =>
		{
			Fresh ();
			return Stats (w).Stats_txt[5].text;
		}));
	}

	[Fact]
	public void ObjectsRotateAndMoveEachFrame ()
	{
		rotateobject r = O ().AddComponent<rotateobject> ();
		objectMove m = O ().AddComponent<objectMove> ();
		m.Xrot = 1;
		// After 0.06 s the rotator has turned 15 degrees and the mover, with Xrot 1, stands at (3,
		// 15, 0).
		Host.Run (0.06f);
		Assert.Equal (15, r.transform.eulerAngles.y);
		Assert.Equal (new Vector3 (3, 15, 0), m.transform.position);
	}

	[Fact]
	public void TheSoundObjectOutlivesALevelLoad ()
	{
		Level.Obj ("music", 0, 0, 0).AddComponent<sound_objj> ();
		O ();
		Host.Step ();
		// The music object survives the load, while the plain o object is cleared.
		Application.LoadLevel ("menu");
		Host.Step ();
		Assert.NotNull (GameObject.Find ("music"));
		Assert.Null (GameObject.Find ("o"));
	}

	[Fact]
	public void ATextButtonPrintsOnAPressOverItsCollider ()
	{
		Level.Camera ();
		GameObject b = Level.Obj ("text", 2, 0, 1);
		b.AddComponent<BoxCollider> ();
		b.AddComponent<textbutton> ();
		// A press away from the collider logs nothing; only a press on it prints helo.
		Host.Tap (10, 10);
		Host.Run (0.04f);
		Assert.DoesNotContain ("helo", Log.ToString ());
		Level.TapOn (b);
		Host.Run (0.04f);
		Assert.Contains ("helo", Log.ToString ());
	}
}

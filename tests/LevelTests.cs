/*
 * Drives whole levels built by Level through Host: it taps, fires and advances time, then checks
 * the counters, texts and PlayerPrefs that the game scripts leave behind. Each test inherits
 * Scene, so it starts from an empty single-player world in the menu state. AiMode or direct flag
 * writes pick the opponent before the Level is built. The waypoint tests build their own objects
 * and set menu.GameStatus themselves, because the obstacle stays put while the game is still in
 * the menu.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	/// <summary>
	/// Compares against a point at height 0, so p must lie on the ground as well as within 0.01 of
	/// x and z; the failure message shows the actual position.
	/// </summary>
	static void Near (float x, float z, Vector3 p)
	{
		Assert.True (Vector3.Distance (new Vector3 (x, 0, z), p) < 0.01f, p.ToString ());
	}

	/// <summary>
	/// Picks a match against the AI opponent instead of single player or online; call it before new
	/// Level.
	/// </summary>
	static void AiMode ()
	{
		Player_Selection.SinglePlayer = false;
		Player_Selection.AiPlayer = true;
	}

	/// <summary>
	/// A tagged box with a collider, so shots and rays can strike it; its y is always 0.
	/// </summary>
	static GameObject Box (string name, float x, float z, string tag)
	{
		GameObject g = Level.Obj (name, x, 0, z, null, tag);
		g.AddComponent<BoxCollider> ();
		return g;
	}

	[Fact]
	public void ATapPutsTheMarkerWhereTheRayMeetsTheTanksGround ()
	{
		// Step lets the new level's components start before the tap at (496, 192), which must put
		// the marker at x 2, z -1.
		new Level ();
		Host.Step ();
		Host.Tap (400 + 48 * 2, 240 - 48 * 1);
		Host.Step ();
		Near (2, -1, tankgunmove.fingerDetector.transform.position);
	}

	[Fact]
	public void AMissileOnTheLastEnemyScoresAndOpensTheResults ()
	{
		Level l = new Level ();
		Host.Step ();
		// One second is enough for the missile to reach the only enemy; one kill from one shot
		// gives the 100% accuracy and 100 points checked below.
		Level.TapOn (l.enemy);
		Host.Run (1);
		Assert.Equal (1, tankgun.shootCount);
		Assert.Null (GameObject.Find ("enemy"));
		Assert.Null (GameObject.Find ("missile(Clone)"));
		Assert.Equal (0, tankgun.EnemyCount);
		Assert.Equal (100, Controller3DExample.lvlScore);
		Assert.Equal (menu.In_complete, menu.GameStatus);
		levelComplete results = l.results.GetComponent<levelComplete> ();
		Assert.Equal ("1", results.killCount_txt.text);
		Assert.Equal ("100%", results.Accuracy_txt.text);
	}

	[Fact]
	public void AMissileDiesOnAWallAndAFinishAndSparesTheEnemy ()
	{
		Level l = new Level ();
		// The finish box sits at x -3 on the firing line z -2.8 and the other shot heads towards
		// +9, so neither missile may reach the enemy, which is still counted after 0.4 s.
		Box ("finish", -3, -2.8f, "Finish");
		Host.Step ();
		l.controller.gun.Fire (new Vector3 (9, 0, -2.8f));
		l.controller.gun.Fire (new Vector3 (-9, 0, -2.8f));
		Host.Run (0.4f);
		Assert.Null (GameObject.Find ("missile(Clone)"));
		Assert.Equal (1, tankgun.EnemyCount);
		Assert.Equal (menu.In_game, menu.GameStatus);
	}

	[Fact]
	public void OpponentShellsCostTheHeroBulletPowerLivesDownToZeroAndFailTheLevel ()
	{
		AiMode ();
		Level l = new Level (true);
		// With power 2 the hero's lives read 1 after the first 2.5 s and 0, not below, two seconds
		// later; that fails the level and records one play and one loss.
		l.opponent.GetComponent<AI> ().gun.bullet.GetComponent<oponentbullet> ().BulletPower = 2;
		Host.Run (2.5f);
		Assert.Equal (1, Controller3DExample.HeroLifes);
		Assert.Equal ("1", l.controller.lifes_txt.text);
		Assert.False (l.fail.activeSelf);
		Host.Run (2);
		Assert.Equal (0, Controller3DExample.HeroLifes);
		Assert.True (l.fail.activeSelf);
		Assert.Equal (menu.In_fail, menu.GameStatus);
		Assert.False (l.controller.enabled);
		Assert.Null (GameObject.Find ("hero"));
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.TotalNoofPlays));
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.TotalLoss));
		// An AI match sends nothing to an online peer.
		Assert.DoesNotContain ("sendMyMessage", Log.ToString ());
	}

	[Fact]
	public void ShellsOnTheAiOpponentCostFriendLivesAndDestroyingItWinsTheLevel ()
	{
		AiMode ();
		Level l = new Level (true);
		// Two hits destroy the opponent: after the first, its lives text reads 1 and the results
		// stay hidden.
		l.opponent.GetComponent<AI> ().HeroStrength = 2;
		Host.Step ();
		Level.TapOn (l.opponent);
		Host.Run (0.5f);
		Assert.Equal ("1", l.controller.Frndlifes_txt.text);
		Assert.False (l.results.activeSelf);
		Level.TapOn (l.opponent);
		Host.Run (0.5f);
		Assert.Null (GameObject.Find ("opponent"));
		Assert.Equal (menu.In_complete, menu.GameStatus);
		Assert.Equal ("1", l.results.GetComponent<levelComplete> ().killCount_txt.text);
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.TotalWins));
	}

	[Fact]
	public void OnlineAgainstAPersonAHitSendsTheHerosLivesAndFriendLivesStay ()
	{
		// Against a person online, the hero's shot leaves FriendLifes at 3 and the opponent alive,
		// while the opponent's shot at the hero drops HeroLifes to 2 and logs that count.
		Player_Selection.SinglePlayer = false;
		Player_Selection.multipalyer_google = true;
		Level l = new Level (true);
		Host.Step ();
		Level.TapOn (l.opponent);
		l.opponent.GetComponent<AI> ().gun.Fire (l.hero.transform.position);
		Host.Run (2.5f);
		Assert.Equal (3, Controller3DExample.FriendLifes);
		Assert.NotNull (GameObject.Find ("opponent"));
		Assert.Equal (2, Controller3DExample.HeroLifes);
		Assert.Contains ("sendMyMessage mySelfHited 2", Log.ToString ());
	}

	[Fact]
	public void AShellSparksOnTheFirstWallGoesAtTheSecondAndStopsTheRescueVehicle ()
	{
		AiMode ();
		Level l = new Level (true);
		// In AI mode the hero fires shells. The shell still flying after 0.2 s must have sparked
		// on the object named wall, and by 0.5 s it is gone with its second effect on wall 2 at x
		// 7. The shot towards -9 strikes the rescue box at x -3, which disables its waypoint
		// walker and counts one ambulance hit.
		Box ("wall 2", 7, -2.8f, "wall");
		GameObject rescue = Box ("rescue", -3, -2.8f, "rescue_vehcile");
		rescue.AddComponent<ResuceObj> ();
		wpobstacle w = rescue.AddComponent<wpobstacle> ();
		w.waypoints = new[] { rescue.transform };
		w.loop = true;
		Host.Step ();
		l.controller.gun.Fire (new Vector3 (9, 0, -2.8f));
		l.controller.gun.Fire (new Vector3 (-9, 0, -2.8f));
		Host.Run (0.2f);
		oponentbullet shell = GameObject.Find ("shell(Clone)").GetComponent<oponentbullet> ();
		Assert.True (shell.particleEffect1.activeInHierarchy);
		Assert.Equal ("wall", shell.particleEffect1.transform.parent.name);
		Assert.False (w.enabled);
		Assert.Equal (1, tankgun.ambulancehitCount);
		Host.Run (0.3f);
		Assert.Null (GameObject.Find ("shell(Clone)"));
		Assert.Equal ("wall 2", shell.particleEffect2.transform.parent.name);
	}

	[Fact]
	public void AnObstacleWalksItsWaypointsInTurnFacingItsTargetOnlyWhileInGame ()
	{
		GameObject target = Level.Obj ("target", 0, 0, -5);
		wpobstacle w = Level.Obj ("jeep", 0, 0, 0).AddComponent<wpobstacle> ();
		w.waypoints = new[] { Level.Obj ("a", 2, 0, 0).transform, Level.Obj ("b", 2, 0, 2).transform };
		w.loop = true;
		// With radius 0 a waypoint counts as reached only on arrival.
		w.waypointRadius = 0;
		w.targettolook = target;
		// Status is still In_menu from Scene, so half a second must not move the jeep.
		Host.Run (0.5f);
		Near (0, 0, w.transform.position);
		menu.GameStatus = menu.In_game;
		Host.Run (1);
		Near (2, 0, w.transform.position);
		// From (2, 0, 0) the target at (0, 0, -5) lies along (-2, -5), and atan2(-2, -5) is about
		// -158.2 degrees.
		Assert.Equal (-158.2f, w.transform.eulerAngles.y, 1);
		Host.Run (0.1f);
		// Having arrived at a, it heads for b; 1.5 s later loop wraps it back to index 0 and keeps
		// it enabled.
		Assert.Equal (1, w.targetwaypoint);
		Host.Run (1.5f);
		Assert.Equal (0, w.targetwaypoint);
		Assert.True (w.enabled);
	}

	[Fact]
	public void WithoutLoopTheHelicopterStopsAndHidesAndFacesTheTaggedObject ()
	{
		// Only the tag links this object to the helicopter, through tagNamee.
		Level.Obj ("hero", 0, 0, -5, null, "herotank");
		wpobstacle w = Level.Obj ("HELICOPTER", 0, 0, 0).AddComponent<wpobstacle> ();
		w.waypoints = new[] { Level.Obj ("a", 0, 0, 1).transform };
		w.tagNamee = "herotank";
		menu.GameStatus = menu.In_game;
		Host.Run (0.2f);
		// The hero lies straight behind along -z, so the yaw may read 180 or -180, hence Abs.
		Assert.Equal (180, System.Math.Abs (w.transform.eulerAngles.y), 1);
		Host.Run (0.5f);
		// With loop left false, reaching the only waypoint at z 1 disables the walker and
		// deactivates its object.
		Assert.False (w.enabled);
		Assert.False (w.gameObject.activeSelf);
	}
}

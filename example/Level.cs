// The host's part for one level. Scenes are not written here, so this builds the objects a level
// scene holds, with the game's scripts, and fills their public fields as the scene would. The
// camera looks straight down: the screen point (400 + 48 x, 240 + 48 z) lies over ground (x, z).
using UnityEngine;

/// <summary>
/// Everything is built in the constructor, before any script's Start runs, so those Start methods
/// see the finished scene.
/// </summary>
public class Level
{
	/// <summary>
	/// Only one of enemy and opponent is set: enemy in single player, opponent with ai. The other
	/// stays null.
	/// </summary>
	public GameObject hero, enemy, opponent, results, pause, fail;
	public Controller3DExample controller;

	/// <summary>A single-player level with one enemy, or, with ai, a level against the AI opponent.</summary>
	public Level (bool ai = false)
	{
		Camera ();
		// With ai the hero fires shells, otherwise missiles. The bullet template is built inactive
		// and cloned for each shot.
		hero = Tank ("hero", -4, "herotank", ai ? Shell () : Missile ());
		hero.AddComponent<tankgunmove> ();
		// The wall is 1 by 1 by 8 at x 5, so it spans z from -4 to 4 beside the field.
		Obj ("wall", 5, 0, 0, null, "wall").AddComponent<BoxCollider> ().transform.localScale = new Vector3 (1, 1, 8);
		if (ai)
		{
			opponent = Tank ("opponent", 4, "mp_tank", Shell ());
		}
		else
		{
			// It is tagged enemy, so tankgun.Start counts it: this one enemy makes TotalEnemies
			// and EnemyCount both 1.
			enemy = Obj ("enemy", 0, 0, 3, null, "enemy");
			enemy.AddComponent<BoxCollider> ();
		}

		GameObject c = Obj ("controller", 0, 0, 0);
		controller = c.AddComponent<Controller3DExample> ();
		controller.this_parent = c;
		controller.oppo_audiosource2 = c.AddComponent<AudioSource> ();
		controller.playBg = new[] { new AudioClip (), new AudioClip (), new AudioClip (), new AudioClip (), new AudioClip () };
		controller.Tcoins_txt = Text ("coins", c);
		controller.lifes_txt = Text ("lifes", c);
		controller.Frndlifes_txt = Text ("friend lifes", c);
		controller.heroTank = hero.GetComponent<AI> ();
		// This is null in single player, and Controller3DExample.Start turns that into zero friend
		// lives.
		controller.friendTank = opponent?.GetComponent<AI> ();
		controller.gun = controller.heroTank.gun;
		controller.IngameHolder = Obj ("ingame", 0, 0, 0);
		// The button is kept under IngameHolder, which a pause tap hides; the controller finds a
		// tap on it through GetScreenRect.
		controller.pause_btn = Gui ("pause", 0.9f, 0.85f, controller.IngameHolder);

		pause = Obj ("pause holder", 0, 0, 0);
		pauseHolder p = pause.AddComponent<pauseHolder> ();
		p.menu_btn = Gui ("menu", 0.2f, 0.5f, pause);
		p.mg_btn = Gui ("more games", 0.4f, 0.5f, pause);
		p.retry_btn = Gui ("retry", 0.6f, 0.5f, pause);
		p.continue_btn = Gui ("continue", 0.8f, 0.5f, pause);
		pause.SetActive (false);
		controller.pauseholder = pause;
		fail = Obj ("fail holder", 0, 0, 0);
		fail.SetActive (false);
		controller.levelFailHolder = fail;
		// The results screen is built last, and MakeLcComplete shows it.
		controller.levelCompleteHolder = results = Results ();
	}

	// The results screen: 3D buttons named as levelComplete matches them, above the field.
	GameObject Results ()
	{
		GameObject r = Obj ("results holder", 0, 5, 0);
		r.AddComponent<AudioSource> ();
		levelComplete lc = r.AddComponent<levelComplete> ();
		lc.allStars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The stars sit at x 0, 1 and 2, five units up and four ahead.
			lc.allStars[i] = Obj ("star", i, 5, 4, r);
			lc.allStars[i].AddComponent<SpriteRenderer> ();
		}
		lc.colorstar = new Sprite ();
		lc.lvlScore_txt = Text ("score", r);
		lc.killCount_txt = Text ("kills", r);
		lc.Accuracy_txt = Text ("accuracy", r);
		lc.reward_txt = Text ("reward", r);
		string[] buttons = { "menu", "retry", "next", "levelselectionbtn", "fb", "watsapp", "twitter", "fb_msngr" };
		GameObject[] b = new GameObject[buttons.Length];
		for (int i = 0; i < buttons.Length; i++)
		{
			// x = 2i - 7 spaces the eight buttons two apart, from -7 to 7, at z -3. For example,
			// next (i = 2) lies at x -3, so TapOn taps the screen at (256, 96).
			b[i] = Obj (buttons[i], 2 * i - 7, 5, -3, r);
			b[i].AddComponent<BoxCollider> ();
		}
		lc.retryBtn = b[1];
		lc.lvlselection_btn = b[3];
		// The results screen stays hidden until MakeLcComplete activates it.
		r.SetActive (false);
		return r;
	}

	static GameObject Tank (string name, float z, string tag, GameObject bullet)
	{
		GameObject t = Obj (name, 0, 0, z, null, tag);
		t.AddComponent<BoxCollider> ();
		AI ai = t.AddComponent<AI> ();
		ai.blastffectt = Obj ("blast", 0, 0, z, t);
		ai.blastffectt.SetActive (false);
		// The gun stands clear of the tank, so its bullets leave the tank's box.
		ai.gun = Obj ("gun", 0, 0, z * 0.7f, t).AddComponent<tankgun> ();
		ai.gun.bullet = bullet;
		return t;
	}

	static GameObject Bullet (string name)
	{
		GameObject b = Obj (name, 0, 0, -9);
		b.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
		b.AddComponent<BoxCollider> ();
		b.AddComponent<objectMove> ();
		// While inactive, the template neither moves nor collides; tankgun.Fire places each clone
		// at the gun and activates it.
		b.SetActive (false);
		return b;
	}

	static GameObject Missile ()
	{
		GameObject b = Bullet ("missile");
		b.AddComponent<missilebullet> ();
		return b;
	}

	static GameObject Shell ()
	{
		GameObject b = Bullet ("shell");
		oponentbullet o = b.AddComponent<oponentbullet> ();
		// Spark and impact are children of the shell and are built inactive.
		o.particleEffect1 = Obj ("spark", 0, 0, -9, b);
		o.particleEffect2 = Obj ("impact", 0, 0, -9, b);
		o.particleEffect1.SetActive (false);
		o.particleEffect2.SetActive (false);
		return b;
	}

	public static GameObject Camera ()
	{
		GameObject cam = Obj ("Camera", 0, 10, 0, null, "MainCamera");
		cam.AddComponent<Camera> ();
		// Turning 90 degrees about x points the camera straight down from height 10.
		cam.transform.eulerAngles = new Vector3 (90, 0, 0);
		return cam;
	}

	public static GameObject Obj (string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject (name);
		g.tag = tag;
		// The position is set in world space first, and assigning the parent keeps it, so children
		// land at the coordinates given rather than offset by the parent.
		g.transform.position = new Vector3 (x, y, z);
		if (parent != null)
		{
			g.transform.parent = parent.transform;
		}
		return g;
	}

	public static TextMesh Text (string name, GameObject parent)
	{
		return Obj (name, 0, 0, 0, parent).AddComponent<TextMesh> ();
	}

	/// <summary>A 60 px square GUITexture at the viewport point (x, y).</summary>
	public static GUITexture Gui (string name, float x, float y, GameObject parent = null)
	{
		GUITexture t = Obj (name, x, y, 0, parent).AddComponent<GUITexture> ();
		// The square grows right and up from the viewport point; TapOn and the controller's pause
		// check read it back through GetScreenRect.
		t.pixelInset = new Rect (0, 0, 60, 60);
		return t;
	}

	public static void TapOn (GameObject g)
	{
		// For example, the enemy at (0, 0, 3) becomes the screen point (400, 384).
		Host.Tap (400 + 48 * g.transform.position.x, 240 + 48 * g.transform.position.z);
	}

	public static void TapOn (GUITexture t)
	{
		Rect r = t.GetScreenRect ();
		// This taps the rectangle's centre, which is 30 px in from each edge of a 60 px Gui.
		Host.Tap (r.x + r.width / 2, r.y + r.height / 2);
	}
}

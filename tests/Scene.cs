/*
 * Provides the base class that resets shared static game state and captures console output for
 * each test, plus title-screen tests built on it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world, single player, world 1, level 1; Log holds what was logged.</summary>
public abstract class Scene
{
	/// <summary>
	/// Calls the scripts print, such as sendMyMessage or SubmitScore, land here for tests to
	/// search.
	/// </summary>
	protected StringWriter Log = new StringWriter ();

	protected Scene ()
	{
		// The world is reset before output is redirected, so each instance gets a fresh world and
		// its own log.
		Fresh ();
		Console.SetOut (Log);
	}

	protected static void Fresh ()
	{
		Host.Reset ();
		// Tap positions and font sizes in the tests assume this width.
		Screen.width = 800;
		Player_Selection.SinglePlayer = true;
		Player_Selection.multipalyer_google = Player_Selection.AiPlayer = false;
		LevelSelection.worldnumber = LevelSelection.selectedLevel = 1;
		// In_menu keeps play-gated scripts idle until a test sets In_game.
		menu.GameStatus = menu.In_menu;
	}
}

public class TitleTests : Scene
{
	[Fact]
	public void SplashSizesItsFontFadesTheLogoInAndLoadsTheNextSceneAt4_5s ()
	{
		// At width 700 the splash font is expected to be 20.
		Screen.width = 700;
		GameObject g = Level.Obj ("splash", 0, 0, 0);
		pregame p = g.AddComponent<pregame> ();
		p.my_txt = g.AddComponent<GUIText> ();
		GUITexture logo = Level.Gui ("logo", 0, 0);
		p.google_texture = logo.gameObject;
		Host.Run (2.4f);
		Assert.Equal (20, p.my_txt.fontSize);
		Assert.Equal (0, logo.color.a);
		Host.Run (1.6f);
		Assert.Equal (1, logo.color.a);
		Assert.Equal ("", Application.loadedLevelName);
		// The logo is fully visible by 4.0 s, and the next scene loads within the following 0.52
		// s.
		Host.Run (0.52f);
		Assert.Equal ("gameConfigsDllJar1", Application.loadedLevelName);
	}

	[Fact]
	public void TitleIgnoresTapsBefore0_8sThenSwitchesTheMusicAndATapLoadsPlayerSelection ()
	{
		AudioSource music = Level.Obj ("sound_obj", 0, 0, 0).AddComponent<AudioSource> ();
		Level.Obj ("click", 0, 0, 0, Level.Obj ("sounds", 0, 0, 0)).AddComponent<Btn_Sound> ();
		Level.Gui ("taptocontinue", 0.4f, -0.2f);
		GameObject t = Level.Obj ("title", 0, 0, 0);
		AudioSource jingle = t.AddComponent<AudioSource> ();
		menu_new m = t.AddComponent<menu_new> ();
		m.titlee = m.shakee = t;
		m.my_sounds = new[] { new AudioClip () };
		Host.Step ();
		Assert.True (jingle.isPlaying);
		Assert.Contains ("runActions MENU_page", Log.ToString ());
		// A tap at 0.04 s is ignored; the music swaps to my_sounds[0] between 0.7 and 0.8 s, and
		// after that a tap loads player_selection.
		Host.Tap (10, 10);
		Host.Run (0.7f);
		Assert.Equal ("", Application.loadedLevelName);
		Assert.Null (music.clip);
		Host.Run (0.1f);
		Assert.Same (m.my_sounds[0], music.clip);
		Host.Tap (10, 10);
		Host.Run (0.04f);
		Assert.Equal ("player_selection", Application.loadedLevelName);
	}
}

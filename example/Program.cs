// The start: does the host's part for one single-player level (world 1, level 1), taps on the
// enemy, and prints the level's course as the game's scripts compute it, up to the level that
// "next" loads.
using System;
using System.Linq;
using UnityEngine;

Level level = new Level ();
Host.Run (0.5f);
Console.WriteLine (">> tap on the enemy at " + level.enemy.transform.position);
Level.TapOn (level.enemy);
Host.Run (0.04f);
Console.WriteLine (">> shots: " + tankgun.shootCount + ", aimed at " + tankgunmove.fingerDetector.transform.position);
Host.Run (1);
Console.WriteLine (">> enemies left: " + tankgun.EnemyCount + ", kills: " + tankgun.killCount + ", score: " + Controller3DExample.lvlScore + ", game: " + menu.GameStatus);
levelComplete results = level.results.GetComponent<levelComplete> ();
Console.WriteLine (">> results: score " + results.lvlScore_txt.text + ", kills " + results.killCount_txt.text + ", accuracy " + results.Accuracy_txt.text + ", reward " + results.reward_txt.text);
Console.WriteLine (">> stars: " + results.allStars.Count (s => s.GetComponent<SpriteRenderer> ().sprite != null) + ", coins: " + PlayerPrefs.GetInt (gameEnum.TotalCoins) + " (shown " + level.controller.Tcoins_txt.text + ")");
Host.Run (2);
Console.WriteLine (">> tap on next");
Level.TapOn (GameObject.Find ("next"));
Host.Run (0.04f);
Console.WriteLine (">> loaded: " + Application.loadedLevelName);

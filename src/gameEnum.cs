/*
 * Holds the PlayerPrefs key names as static strings; the three star arrays are built by StarKeys
 * at type initialization, with levelCount + 1 keys each.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefs keys. The star keys are indexed by level number, so index 0 is unused.
/// </summary>
public class gameEnum
{
	public static string TotalCoins = "TotalCoins";
	public static string TotalWins = "TotalWins";
	public static string TotalLoss = "TotalLoss";
	public static string TotalNoofPlays = "TotalNoofPlays";
	public static string Playerrank = "Playerrank";
	public static string levelsunlocked_w1 = "levelsunlocked_w1";
	public static string levelsunlocked_w2 = "levelsunlocked_w2";
	public static string levelsunlocked_w3 = "levelsunlocked_w3";
	public static string[] lvlStars_w1 = StarKeys (1);
	public static string[] lvlStars_w2 = StarKeys (2);
	public static string[] lvlStars_w3 = StarKeys (3);

	static string[] StarKeys (int world)
	{
		string[] keys = new string[LevelSelection.levelCount + 1];
		for (int i = 0; i < keys.Length; i++)
		{
			// World 2, index 3 gives lvlStars_w2_3; levelCount 10 makes indexes 0 to 10.
			keys[i] = "lvlStars_w" + world + "_" + i;
		}
		return keys;
	}
}

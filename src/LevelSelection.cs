using UnityEngine;

/// <summary>
/// The world and level being played. Reward tables are indexed by level - 1; RewardAmount_mult is
/// the online table, picked at random.
/// </summary>
public class LevelSelection : MonoBehaviour
{
	public const int levelCount = 10;
	public static int worldnumber = 1;
	public static int selectedLevel = 1;
	public static int[] RewardAmountw1 = {100, 120, 140, 160, 180, 200, 220, 240, 260, 300};
	public static int[] RewardAmountw2 = {200, 220, 240, 260, 280, 300, 320, 340, 360, 400};
	public static int[] RewardAmountw3 = {300, 320, 340, 360, 380, 400, 420, 440, 460, 500};
	public static int[] RewardAmount_mult = {100, 200, 300, 500};
}

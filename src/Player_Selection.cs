using UnityEngine;

/// <summary>
/// The mode picked on the player-selection screen: single player unless another is chosen.
/// </summary>
public class Player_Selection : MonoBehaviour
{
	public static bool SinglePlayer = true;
	public static bool multipalyer_google;
	public static bool AiPlayer;
}

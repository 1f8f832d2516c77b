/*
 * Holds one static flag, false until some code sets it.
 */
using UnityEngine;

public class OptionsPAge : MonoBehaviour
{
	public static bool LeftHAndPlayer;
}

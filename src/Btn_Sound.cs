using UnityEngine;

/// <summary>
/// The button click sound, kept on an object of its own.
/// </summary>
public class Btn_Sound : MonoBehaviour
{
	public static Btn_Sound mee;

	void Awake ()
	{
		mee = this;
	}

	public void btn_Sounds ()
	{
		audio.Play ();
	}
}

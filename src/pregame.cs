/*
 * Sizes a text to the screen width (1280 px gives 36), hides it after 2.5 s while a texture fades
 * in, then loads the next scene 2 s later.
 */
using UnityEngine;

public class pregame : MonoBehaviour {
	public GUIText my_txt;
	public GameObject google_texture;

	// Use this for initialization
	void Start () 
	{
		my_txt.fontSize = Screen.width/35;
		iTween.FadeTo(google_texture.gameObject, iTween.Hash("alpha", 0,"time",0.001f));
		Invoke ("showgoogle", 2.5f);
	}

	void showgoogle()
	{
		my_txt.enabled = false;
		iTween.FadeTo(google_texture.gameObject, iTween.Hash("alpha", 1,"time",1));
		Invoke ("callGame", 2);
	}
	void callGame()
	{
		Application.LoadLevel ("gameConfigsDllJar1");
	}
}

/*
 * Shows the newer title screen. Start makes the Btn_Sound parent visible, punches the title,
 * shakes an object and runs the menu page actions. After 0.8 s it plays the first clip on
 * "sound_obj" and slides in the tap prompt, and from then on any press loads player selection.
 */
using UnityEngine;
public class menu_new : MonoBehaviour
{
	GUITexture Taptocontinue;
	public GameObject titlee;
	bool btnsenabled;
	GameObject bg_sound;
	public GameObject shakee;
	public AudioClip[] my_sounds;

	void Start ()
	{
		Btn_Sound.mee.gameObject.transform.parent.gameObject.SetActive (true);
		bg_sound = GameObject.Find ("sound_obj");
		audio.Play ();
		Taptocontinue = GUIItils.FindAndFit ("taptocontinue");
		Invoke ("showtaptocontinue", 0.8f);
		iTween.PunchScale (titlee.gameObject, iTween.Hash ("x", 0.1, "y", 0.1f, "time", 1));
		iTween.ShakePosition (shakee.gameObject,iTween.Hash ("x",0.05,"y",0.05,"time",0.5));
	
		gameConfigs.mee.runActions (gameConfigs.MENU_page);
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0) &&  btnsenabled)
		{
			Taptocontinue.enabled = false;
			Application.LoadLevel ("player_selection");
		}
	}
	

	void showtaptocontinue ()
	{
		// bg_sound is looked up by name in Start, so that object must already exist when this
		// runs.
		bg_sound.GetComponent<AudioSource>().clip = my_sounds [0];
		bg_sound.GetComponent<AudioSource>().Play();
		iTween.MoveTo (Taptocontinue.gameObject, iTween.Hash ("y",0.08195591f,"time",0.2f));
		btnsenabled = true;
	}
	void hidebtns ()
	{
		iTween.MoveTo (Taptocontinue.gameObject, iTween.Hash ("x",1.44,"delay",0,"time",0));
		btnsenabled = false;
	}
	
}

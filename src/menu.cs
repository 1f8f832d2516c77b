/*
 * Plays the title intro and then waits for a tap. Start tweens two air bombs and the hero tank and
 * destroys the wall after 2 s. The explosion effect and the tap prompt are scheduled for that same
 * moment, and the Animator is switched off at 3 s. Once showtaptocontinue sets btnsenabled, any
 * press loads the player selection scene. GameStatus and its In_ constants are static strings that
 * other scripts read and set to track the current screen or game phase.
 */
using UnityEngine;
public class menu : MonoBehaviour
{
	GUITexture Taptocontinue;
	bool btnsenabled;
	public GameObject HeroTank;
	public Transform campos2;
	public Transform Abpos;
	public GameObject AirBomb;
	public Transform Abpos2;
	public GameObject AirBomb2;
	public GameObject DestroyWall;
	public GameObject particleWall;
	public GameObject[] stonestoexplode;
	public Transform[] Afterstonestoexplode;
	public GameObject[] fadeelements;
	public static string GameStatus = "In_menu";
	public static string In_count = "In_count";
	public static string In_menu = "In_menu";
	public static string In_world = "In_world";
	public static string In_levels = "In_levels";
	public static string In_settings = "In_settings";
	public static string In_game = "In_game";
	public static string In_pause = "In_pause";
	public static string In_complete = "In_complete";
	public static string In_fail = "In_fail";
public static string In_ammo = "In_ammo";
	public static string In_upgrade = "In_upgrade";
	
		void Start ()
		{
		
			GameStatus = In_menu;
			Taptocontinue = GUIItils.FindAndFit ("taptocontinue");
			iTween.MoveTo (AirBomb.gameObject, iTween.Hash ("x", Abpos.position.x, "y", Abpos.position.y, "z", Abpos.position.z, "time", 2,"delay",1));
			iTween.MoveTo (AirBomb2.gameObject, iTween.Hash ("x", Abpos2.position.x, "y", Abpos2.position.y, "z", Abpos2.position.z, "time", 2,"delay",3));
			iTween.MoveTo (HeroTank.gameObject, iTween.Hash ("z", -7, "time", 7,"delay",1.5f));
			Destroy(DestroyWall.gameObject,2);
			Invoke("showeffect",2);
		Invoke ("showtaptocontinue", 2);
		
		
		Invoke ("disableanim", 3);

	}
	

	void disableanim ()
	{
		GetComponent<Animator>().enabled = false;
		GetComponent<wpobstacle>().enabled = true;
	}
	private void showeffect()
	{
		Destroy(AirBomb.gameObject);
		particleWall.SetActive(true);
			// stonestoexplode and Afterstonestoexplode need at least seven entries, and
			// fadeelements at least five. Each stone rotates over 1 s but moves over i + 0.8 s, so
			// stone 0 lands after 0.8 s and stone 6 after 6.8 s, which staggers the scatter.
			for(int i=0; i< 7; i++)
			{
			iTween.RotateTo(stonestoexplode[i].gameObject,iTween.Hash("x",Afterstonestoexplode[i].eulerAngles.x,"y",Afterstonestoexplode[i].eulerAngles.y,"z",Afterstonestoexplode[i].eulerAngles.z,"time",1f));
			iTween.MoveTo(stonestoexplode[i].gameObject,iTween.Hash("x",Afterstonestoexplode[i].position.x,"y",Afterstonestoexplode[i].position.y,"z",Afterstonestoexplode[i].position.z,"time",i+0.8f));
			}
		for(int j=0; j< 5; j++)
		{
			iTween.FadeTo(fadeelements[j].gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.5f));
		}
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
		iTween.MoveTo (Taptocontinue.gameObject, iTween.Hash ("x",0.7,"time",0.2f));
		btnsenabled = true;
	}
	void hidebtns ()
	{
		// Jumps the prompt to x 1.44 in zero time and clears btnsenabled, so taps are ignored
		// again.
		iTween.MoveTo (Taptocontinue.gameObject, iTween.Hash ("x",1.44,"delay",0,"time",0));
		btnsenabled = false;
	}
		
}

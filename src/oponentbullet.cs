/*
 * Handles an opponent's bullet when it collides. The hit object's tag decides which playBg clip
 * plays on the shared opponent audio source, where a particle effect attaches, and whether lives
 * are removed or the rescue handler is called. Lives are static fields on Controller3DExample. A
 * hit therefore updates the on-screen text and can end the round, as a fail for the hero or a
 * completion when the friend tank runs out.
 */
using UnityEngine;

public class oponentbullet : MonoBehaviour 
{
		int hitCount;
		GameObject camera1;
		public GameObject particleEffect1,particleEffect2;
		public int BulletPower = 1;
		AudioSource MyaudioSource;
	ResuceObj rescue;
	int dummylifes;
	
    void Start () 
	{		
		hitCount = 0;
		camera1 = GameObject.Find("Camera");
		MyaudioSource = Controller3DExample.mee.oppo_audiosource2;
	}

   
	void Update () 
	{
	}

	void LVComplete()
	{
		// The GameStatus check makes completion run once, because after the first call the status
		// is In_complete.
		if(menu.GameStatus == menu.In_game)
		{
			menu.GameStatus = menu.In_complete;
			Controller3DExample.mee.MakeLcComplete();
			Controller3DExample.Gameover = true;
		}
	}
	
	
	void OnCollisionEnter(Collision oo)
	{
		if(oo.gameObject.tag == "wall")
		{
				MyaudioSource.clip = Controller3DExample.mee.playBg[4];
				MyaudioSource.volume = 0.1f;
				MyaudioSource.Play();
				// Effects are reparented to the struck object so they outlive the bullet. A bullet
				// survives its first wall hit and is removed on the second.
				particleEffect1.transform.parent = oo.transform;
	            particleEffect1.SetActive(true);
				hitCount++;
				if(hitCount >= 2)
				{
					particleEffect2.transform.parent = oo.transform;
					particleEffect2.SetActive(true);
					Destroy(this.gameObject);
				}
		}
		if(oo.gameObject.tag == "mp_tank" )
		{
			MyaudioSource.clip = Controller3DExample.mee.playBg[3];
			MyaudioSource.volume = 0.5f;
			MyaudioSource.Play();
			dummylifes = oo.gameObject.GetComponent<AI>().HeroStrength - 1;
			particleEffect2.transform.parent = oo.transform;
			particleEffect2.SetActive(true);
			// Friend lives drop only when an AI plays the friend tank, and they are clamped at 0.
			// The completion check below runs either way.
			if(Player_Selection.AiPlayer)
			{
				Controller3DExample.FriendLifes--;
				if(Controller3DExample.FriendLifes <= 0)
				{
					Controller3DExample.FriendLifes = 0;
				}
				Controller3DExample.mee.Frndlifes_txt.text = "" + Controller3DExample.FriendLifes;
			}

			if(Controller3DExample.FriendLifes <= 0)
			{
				oo.gameObject.GetComponent<AI>().blastffectt.SetActive(true);
				// Clearing the parent keeps the blast effect in the scene when the tank is
				// destroyed.
				oo.gameObject.GetComponent<AI>().blastffectt.transform.parent = null;
				LVComplete();
				
				Destroy(oo.gameObject);
			}
			Destroy(this.gameObject);
			
		}
		if(oo.gameObject.tag == "herotank")
		{
			dummylifes = oo.gameObject.GetComponent<AI>().HeroStrength - 1;
			particleEffect2.transform.parent = oo.transform;
			particleEffect2.SetActive(true);
			Destroy(this.gameObject);
			// Removes BulletPower lives, each clamped at 0. With power 2 and 3 lives the hero
			// drops to 1, and with 1 life it stays at 0.
			for(int i=0; i<BulletPower;i++)
			{
				Controller3DExample.HeroLifes--;
				if(Controller3DExample.HeroLifes <= 0)
				{
					Controller3DExample.HeroLifes = 0;
				}
				Controller3DExample.mee.lifes_txt.text = ""+Controller3DExample.HeroLifes;
			}
			if(Player_Selection.multipalyer_google && !Player_Selection.AiPlayer)
			{
				GameConfigs2015.mee.sendMyMessage("mySelfHited",""+ Controller3DExample.HeroLifes);
			}
			if(Controller3DExample.HeroLifes <= 0)
			{
				oo.gameObject.GetComponent<AI>().blastffectt.SetActive(true);
				oo.gameObject.GetComponent<AI>().blastffectt.transform.parent = null;

				Controller3DExample.mee.ShowLevelFail();
				MyaudioSource.clip = Controller3DExample.mee.playBg[3];
				MyaudioSource.volume = 0.5f;
				MyaudioSource.Play();
				Destroy(oo.gameObject);
				Controller3DExample.mee.this_parent.GetComponent<Controller3DExample>().enabled = false;

				print ("KIll hero " + oo.gameObject.tag );
			}
			else
			{
				MyaudioSource.clip = Controller3DExample.mee.playBg[4];
				MyaudioSource.volume = 0.2f;
				MyaudioSource.Play();
			}
		}
		if(oo.gameObject.tag == "rescue_vehcile")
		{
			tankgun.ambulancehitCount++;
			rescue = oo.gameObject.GetComponent<ResuceObj>();
			rescue.CollisionRescue();
			particleEffect2.transform.parent = oo.transform;
			particleEffect2.SetActive(true);
			MyaudioSource.clip = Controller3DExample.mee.playBg[3];
			MyaudioSource.volume = 0.5f;
			MyaudioSource.Play();
			Destroy(this.gameObject);
		}
	
	}
}

/*
 * Runs the level-complete screen. Start plays its sound, saves coins and the win count, and shows
 * score, kills and accuracy. It then calls StarsAliign, which awards stars, the coin reward and
 * any level unlock, and moves LevelSelection.selectedLevel on by one. Update raycasts each click
 * and acts on the name of the object hit, either loading a scene or calling a share method. Since
 * selectedLevel has already moved on, "next" loads it as it stands and "retry" steps it back
 * first. Most of the state read and written here is static on other classes or kept in
 * PlayerPrefs.
 */
using UnityEngine;

public class levelComplete : MonoBehaviour {
	
	public GameObject[] allStars;
	public Sprite colorstar;
	int starCount = 0;
	public TextMesh lvlScore_txt;
	public TextMesh killCount_txt;
	public TextMesh Accuracy_txt;
	public TextMesh reward_txt;
	float acuracyy;
	
	public GameObject retryBtn;
	public GameObject lvlselection_btn;
	Ray ray;
	RaycastHit hit = new RaycastHit();

	// Use this for initialization
	void Start () {
		audio.Play();
		// The page actions run through Invoke after a 1.51 s delay instead of during Start.
		Invoke("calladd",1.51f);
		if(Player_Selection.SinglePlayer)
		{
			retryBtn.SetActive(true);
		}
		else
		{
			// Outside single player, finishing counts as a win. The level-selection button moves
			// to the retry button's place. The "next" object is found by name and deactivated, so
			// a raycast can no longer hit it.
			PlayerPrefs.SetInt(gameEnum.TotalWins,PlayerPrefs.GetInt(gameEnum.TotalWins)+1);
			lvlselection_btn.transform.localPosition = retryBtn.transform.localPosition;
			GameObject.Find("next").SetActive (false);
			retryBtn.SetActive (false);
		}

		// TotalCoins is overwritten with the coins collected in this run, and StarsAliign then
		// adds the level reward to it. This line must stay ahead of that call.
		PlayerPrefs.SetInt (gameEnum.TotalCoins, Controller3DExample.coinsCollected);
		lvlScore_txt.text = "" + Controller3DExample.lvlScore;
		killCount_txt.text = "" + tankgun.killCount;

		print ((tankgun.TotalEnemies +1) + " /" + tankgun.killCount + "*" + tankgun.shootCount );
		// Integer arithmetic, clamped to 0..100. For example, 2 enemies, 2 kills and 5 shots give
		// (2+8)*100/(2*5) = 100. With no kills or no shots the accuracy is 0.
		acuracyy = tankgun.killCount * tankgun.shootCount == 0 ? 0 : Mathf.Clamp ((tankgun.TotalEnemies +8) *100/(tankgun.killCount * tankgun.shootCount),0,100);
		Accuracy_txt.text ="" + acuracyy + "%" ;
		StarsAliign ();
	
	}
	void calladd()
	{
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
	}
	void removeGplus()
	{
		gameConfigs.mee.hideGplusBar();
	}
	void submitscore()
	{
		GSConfig.mee.SubmitScore(PlayerPrefs.GetInt(gameEnum.TotalCoins));
	}
	void UnlocjAchiv()
	{
		GSConfig.checkAchievments();
	}
	/// <summary>
	/// One star is always awarded. The second is for finishing in 45 s or less, and the third for
	/// at least 45% accuracy, so starCount ends between 1 and 3.
	/// </summary>
	void StarsAliign()
	{
		starCount++;
		allStars[0].GetComponent<SpriteRenderer>().sprite = colorstar;
		if(Controller3DExample.displaySeconds <= 45 && Controller3DExample.displayMinutes < 1)
		{

			starCount++;
			allStars[1].GetComponent<SpriteRenderer>().sprite = colorstar;
		}
		if(acuracyy >= 45)
		{
			starCount++;
			allStars[2].GetComponent<SpriteRenderer>().sprite = colorstar;
		}
		// Online multiplayer rounds pay a random reward. With integer bounds Random.Range returns
		// 0 to 3, so one of the first four RewardAmount_mult entries is added. This path saves no
		// stars or unlocks.
		if(Player_Selection.multipalyer_google)
		{
			int t = Random.Range(0,4);
			reward_txt.text = "" + LevelSelection.RewardAmount_mult[t];

			PlayerPrefs.SetInt(gameEnum.TotalCoins, PlayerPrefs.GetInt(gameEnum.TotalCoins) + LevelSelection.RewardAmount_mult[t]);

			Controller3DExample.mee.Tcoins_txt.text = "" + PlayerPrefs.GetInt(gameEnum.TotalCoins);
			
		}
		else
		{
			switch(LevelSelection.worldnumber)
			{
			case 1:
				reward_txt.text = "" + LevelSelection.RewardAmountw1[LevelSelection.selectedLevel - 1] ;
				// A worse run never lowers the stored star count; an equal one rewrites it. The
				// star key is indexed by selectedLevel, while the reward table uses selectedLevel
				// - 1.
				if(PlayerPrefs.GetInt(gameEnum.lvlStars_w1[LevelSelection.selectedLevel]) <= starCount)
				{
					PlayerPrefs.SetInt(gameEnum.lvlStars_w1[LevelSelection.selectedLevel],starCount);
					print ("stars for level ___ " + PlayerPrefs.GetInt(gameEnum.lvlStars_w1[LevelSelection.selectedLevel]) );
				}
				// The unlock count goes up by one only when this level is the furthest reached.
				// With 3 unlocked, finishing level 3 makes it 4, while replaying level 2 leaves it
				// at 3.
				if(PlayerPrefs.GetInt(gameEnum.levelsunlocked_w1) <= LevelSelection.selectedLevel)
				{
					PlayerPrefs.SetInt(gameEnum.levelsunlocked_w1 ,PlayerPrefs.GetInt(gameEnum.levelsunlocked_w1) + 1);
				}
				PlayerPrefs.SetInt(gameEnum.TotalCoins, PlayerPrefs.GetInt(gameEnum.TotalCoins) + LevelSelection.RewardAmountw1[LevelSelection.selectedLevel - 1]);
				break;
				
			case 2:
				reward_txt.text = "" + LevelSelection.RewardAmountw2[LevelSelection.selectedLevel - 1];
				if(PlayerPrefs.GetInt(gameEnum.lvlStars_w2[LevelSelection.selectedLevel]) <= starCount)
				{
					PlayerPrefs.SetInt(gameEnum.lvlStars_w2[LevelSelection.selectedLevel],starCount);
					
				}
				if(PlayerPrefs.GetInt(gameEnum.levelsunlocked_w2) <= LevelSelection.selectedLevel)
				{
					PlayerPrefs.SetInt(gameEnum.levelsunlocked_w2 ,PlayerPrefs.GetInt(gameEnum.levelsunlocked_w2) + 1);
				}
				PlayerPrefs.SetInt(gameEnum.TotalCoins, PlayerPrefs.GetInt(gameEnum.TotalCoins) + LevelSelection.RewardAmountw2[LevelSelection.selectedLevel - 1]);
				break;
				
			case 3:
				reward_txt.text = "" + LevelSelection.RewardAmountw3[LevelSelection.selectedLevel - 1];
				if(PlayerPrefs.GetInt(gameEnum.lvlStars_w3[LevelSelection.selectedLevel]) <= starCount)
				{
					PlayerPrefs.SetInt(gameEnum.lvlStars_w3[LevelSelection.selectedLevel],starCount);
					
				}
				if(PlayerPrefs.GetInt(gameEnum.levelsunlocked_w3) <= LevelSelection.selectedLevel)
				{
					PlayerPrefs.SetInt(gameEnum.levelsunlocked_w3 ,PlayerPrefs.GetInt(gameEnum.levelsunlocked_w3) + 1);
				}
				PlayerPrefs.SetInt(gameEnum.TotalCoins, PlayerPrefs.GetInt(gameEnum.TotalCoins) + LevelSelection.RewardAmountw3[LevelSelection.selectedLevel - 1]);
				break;
			}
		}
		// This comes after the world switch, which needs the finished level's index. The "next"
		// and "retry" handlers in Update depend on this increment.
		LevelSelection.selectedLevel ++;
		submitscore ();

		Controller3DExample.mee.Tcoins_txt.text = "" + PlayerPrefs.GetInt(gameEnum.TotalCoins);
		
		UnlocjAchiv ();
	}

	// Update is called once per frame
	void Update () 
	{
		// Reacts when the primary button is released. Each name is tested separately, so a hit
		// runs only the handler whose name matches.
		if (Input.GetMouseButtonUp(0))
		{
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit))
			{
				print(hit.transform.name + " clicked");
				if(hit.transform.name == "menu")
				{
					Application.LoadLevel("player_selection");
				}
				if(hit.transform.name == "retry" && Player_Selection.SinglePlayer)
				{
					// Undoes the increment made in StarsAliign so the finished level reloads.
					// Scene names follow the pattern level{world}_{level}.
					LevelSelection.selectedLevel--;
					switch(LevelSelection.worldnumber)
					{
					case 1:
						Application.LoadLevel("level1_" + LevelSelection.selectedLevel);
						break;
					case 2:
						Application.LoadLevel("level2_" + LevelSelection.selectedLevel);
						break;
						
					case 3:
						Application.LoadLevel("level3_" + LevelSelection.selectedLevel);
						break;
					}
				}
				if(hit.transform.name == "next")
				{
					
					switch(LevelSelection.worldnumber)
					{
					case 1:
						Application.LoadLevel("level1_" + LevelSelection.selectedLevel);
						break;
					case 2:
						Application.LoadLevel("level2_" + LevelSelection.selectedLevel);
						break;
						
					case 3:
						Application.LoadLevel("level3_" + LevelSelection.selectedLevel);
						break;
					}
				}
				if(hit.transform.name == "fb")
				{
					Debug.Log("fb share " );
					GameConfigs2015.shareNew();
				}
				if(hit.transform.name == "watsapp")
				{
					Debug.Log("wats app " );
					gameConfigs.mee.shareWhatsapp("I love playing Tank Wars 3D(Multiplayer game),Try Now.. http://tankwars.example/wa/");
				}
				if(hit.transform.name == "twitter")
				{
					Debug.Log(" twitter " );
					gameConfigs.mee.shareTwitter("I love playing Tank Wars 3D(Multiplayer game),Try Now.. http://tankwars.example/tw/");
				}
				if(hit.transform.name == "fb_msngr")
				{
					Debug.Log("fb  messenger" );
					gameConfigs.mee.shareFBMessenger("I love playing Tank Wars 3D(Multiplayer game),Try Now.. http://tankwars.example/fm/");
				}
				if(hit.transform.name == "levelselectionbtn")
				{
					Application.LoadLevelAsync("levelselection_new");
				}
			}
		}
	}

}

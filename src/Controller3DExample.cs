using UnityEngine;

/// <summary>
/// The level's controller: lives, play time and score, the player's taps (aim and fire, or pause),
/// and the results and fail screens.
/// </summary>
public class Controller3DExample : MonoBehaviour
{
	public static Controller3DExample mee;
	public static int coinsCollected;
	public static int lvlScore;
	public static int displaySeconds;
	public static int displayMinutes;
	public static int HeroLifes;
	public static int FriendLifes;
	public static bool Gameover;
	public TextMesh Tcoins_txt;
	public TextMesh lifes_txt;
	public TextMesh Frndlifes_txt;
	public GameObject this_parent;
	public AudioSource oppo_audiosource2;
	public AudioClip[] playBg;
	public GameObject IngameHolder;
	public GameObject pauseholder;
	public GameObject levelCompleteHolder;
	public GameObject levelFailHolder;
	public GUITexture pause_btn;
	public AI heroTank;
	// The opponent tank; none in single player.
	public AI friendTank;
	public tankgun gun;
	float playTime;

	void Awake ()
	{
		mee = this;
	}

	void Start ()
	{
		menu.GameStatus = menu.In_game;
		Gameover = false;
		coinsCollected = PlayerPrefs.GetInt (gameEnum.TotalCoins);
		lvlScore = displaySeconds = displayMinutes = 0;
		HeroLifes = heroTank.HeroStrength;
		FriendLifes = friendTank == null ? 0 : friendTank.HeroStrength;
		if (!Player_Selection.SinglePlayer)
		{
			PlayerPrefs.SetInt (gameEnum.TotalNoofPlays, PlayerPrefs.GetInt (gameEnum.TotalNoofPlays) + 1);
		}
	}

	void Update ()
	{
		if (menu.GameStatus != menu.In_game)
			return;
		playTime += Time.deltaTime;
		displayMinutes = (int)playTime / 60;
		displaySeconds = (int)playTime % 60;
		if (Input.GetMouseButtonDown (0))
		{
			if (pause_btn.GetScreenRect ().Contains (Input.mousePosition))
			{
				// pauseHolder's continue undoes each of these.
				Time.timeScale = 0;
				menu.GameStatus = menu.In_pause;
				IngameHolder.SetActive (false);
				pauseholder.SetActive (true);
			}
			else
			{
				tankgunmove.Mee.handleRaycast (Input.mousePosition);
				gun.Fire (tankgunmove.fingerDetector.transform.position);
				tankgun.shootCount++;
			}
		}
	}

	public void MakeLcComplete ()
	{
		// The results divide by kills: outside single player the level is won by destroying the
		// opponent tank.
		tankgun.killCount = tankgun.TotalEnemies - tankgun.EnemyCount + (Player_Selection.SinglePlayer ? 0 : 1);
		levelCompleteHolder.SetActive (true);
	}

	public void ShowLevelFail ()
	{
		levelFailHolder.SetActive (true);
		menu.GameStatus = menu.In_fail;
		if (!Player_Selection.SinglePlayer)
		{
			PlayerPrefs.SetInt (gameEnum.TotalLoss, PlayerPrefs.GetInt (gameEnum.TotalLoss) + 1);
		}
	}
}

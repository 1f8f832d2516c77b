using UnityEngine;

/// <summary>
/// A tank's lives and blast effect. In AI mode the opponent (tagged mp_tank) fires its gun at the
/// hero tank every fireInterval seconds while the game is on.
/// </summary>
public class AI : MonoBehaviour
{
	public int HeroStrength = 3;
	public GameObject blastffectt;
	public tankgun gun;
	public float fireInterval = 2;

	void Start ()
	{
		if (Player_Selection.AiPlayer && tag == "mp_tank")
		{
			Invoke ("fireAtHero", fireInterval);
		}
	}

	void fireAtHero ()
	{
		GameObject hero = GameObject.FindGameObjectWithTag ("herotank");
		if (menu.GameStatus == menu.In_game && hero != null)
		{
			gun.Fire (hero.transform.position);
		}
		Invoke ("fireAtHero", fireInterval);
	}
}

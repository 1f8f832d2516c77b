using UnityEngine;

/// <summary>
/// A tank's gun: fires its bullet template towards a point. The level's counts live here; they are
/// reset at level start, and in single player the level is complete once no enemy is left.
/// </summary>
public class tankgun : MonoBehaviour
{
	public static int TotalEnemies;
	public static int EnemyCount;
	public static int killCount;
	public static int shootCount;
	public static int ambulancehitCount;
	public GameObject bullet;
	// Units per frame, as objectMove moves.
	public float bulletSpeed = 0.5f;

	void Start ()
	{
		TotalEnemies = EnemyCount = GameObject.FindGameObjectsWithTag ("enemy").Length;
		killCount = shootCount = ambulancehitCount = 0;
	}

	void Update ()
	{
		// The same guard as oponentbullet.LVComplete, so the level completes once.
		if (EnemyCount <= 0 && Player_Selection.SinglePlayer && menu.GameStatus == menu.In_game)
		{
			menu.GameStatus = menu.In_complete;
			Controller3DExample.mee.MakeLcComplete ();
			Controller3DExample.Gameover = true;
		}
	}

	public void Fire (Vector3 point)
	{
		GameObject b = Instantiate (bullet);
		b.transform.position = transform.position;
		Vector3 step = (point - transform.position).normalized * bulletSpeed;
		objectMove move = b.GetComponent<objectMove> ();
		move.Xrot = step.x;
		move.Yrot = step.y;
		move.Zrot = step.z;
		b.SetActive (true);
	}
}

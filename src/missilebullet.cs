/*
 * Destroys a player missile when it collides, and when the target is tagged enemy it also counts
 * the kill and adds 100 points.
 */
using UnityEngine;

public class missilebullet : MonoBehaviour {

	int hitCount;
	
	// Use this for initialization
	void Start () 
	{	
		hitCount = 0;
	
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnCollisionEnter(Collision aa)
	{
		// hitCount is at least 1 after the increment, so the first wall or Finish contact removes
		// the missile.
		if(aa.gameObject.tag == "wall" || aa.gameObject.tag == "Finish")
		{
			hitCount ++;
			if(hitCount >= 1)
			{
				Destroy(this.gameObject);
			}
		}
		if(aa.gameObject.tag == "enemy")
		{
			Destroy(this.gameObject);
			Destroy(aa.gameObject);
			print ("----@");
			tankgun.EnemyCount--;
			Controller3DExample.lvlScore +=100;
			print ("_____________KIll enemyyyyyyyyyyyyyyyy " + tankgun.EnemyCount);
		}
	}
}

/*
 * Moves an object along a chain of waypoint transforms during play and turns it to face a target.
 * Each fixed step, while the menu reports in-game status, it steps toward the current waypoint and
 * advances once within waypointRadius. It then looks at targettolook, or failing that at the first
 * object carrying tagNamee. A non-looping path disables the component at its end.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle : MonoBehaviour 
{
	public int count;
	private GameObject lookat;
	/// <summary>
	/// Coroutine that allows movement again after waittime seconds by setting isstart.
	/// </summary>
	private IEnumerator wait() 
	{
		yield return new WaitForSeconds(waittime);
		isstart = true;
	}
	
	public Transform[] waypoints;
	public bool loop;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	public int targetwaypoint;
	private Transform _transform;
	public float waypointRadius = 1f;
	public float speed = 2f;	
	public bool isstart;
	public GameObject targettolook;
	/// <summary>
	/// Holds whichever instance ran Start last.
	/// </summary>
	public static wpobstacle mee;
	public int waittime;
	public string tagNamee = string.Empty;

	void Start () 
	{
		mee = this;
		_transform = transform;
		targetwaypoint = 0;
		isstart = true;
		count = 0;
	}
	private void FollowWaypoints()
	{
		if(isstart)
		{
			if(Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
			{
				targetwaypoint++;
				// Past the last waypoint the index wraps to 0; without loop the component stops,
				// and an object named HELICOPTER is also hidden.
				if(targetwaypoint >= waypoints.Length)
				{
					targetwaypoint = 0;
					if (loop == false)
					{
						enabled = false;
						if (name == "HELICOPTER")
						{
							gameObject.SetActive(false);
						}
					}
				}
			}
			// Inside FixedUpdate, deltaTime equals the fixed step, so at speed 2 and a 0.02 s step
			// the object moves 0.04 units.
			_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);   
		}
	}
	void FaceTagged()
	{
		if(GameObject.FindGameObjectWithTag(tagNamee) != null)
		{
			LookAtTagged();
		}
		else
		{
			KeepRotation();
		}
	}
	void LookAtTagged()
	{
		transform.LookAt (GameObject.FindGameObjectWithTag(tagNamee).transform);
	}
	void KeepRotation()
	{
	}
	void LookAtTarget()
	{
		transform.LookAt (targettolook.gameObject.transform);
	}
	void FaceTarget() 
	{
		if(targettolook == null)
		{
			FaceTagged();
		}
		else
		{
			LookAtTarget();
		}
	}
	void FixedUpdate()
	{
		if(menu.GameStatus == menu.In_game)
		{
			FollowWaypoints();
			FaceTarget();
		}
	}
	
	public void OnDrawGizmos()
	{
		if(waypoints == null)
			return;
		
		for(int i = 0;i<waypoints.Length; i++)
		{
			Gizmos.color = new Color(0.9f,0,0,0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			Gizmos.color = Color.red;
			Vector3 pos = waypoints[i].position;
			if(i>0)
			{
				Vector3 prev = waypoints[i-1].position;
				Gizmos.DrawLine(prev, pos);
			}
		}
	}
}

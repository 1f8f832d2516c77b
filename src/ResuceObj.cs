using UnityEngine;

/// <summary>
/// The rescue vehicle. A hit stops it on its waypoints.
/// </summary>
public class ResuceObj : MonoBehaviour
{
	public void CollisionRescue ()
	{
		GetComponent<wpobstacle> ().enabled = false;
	}
}

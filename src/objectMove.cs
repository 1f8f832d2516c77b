using UnityEngine;

public class objectMove : MonoBehaviour {
	public float Xrot;
	public float Zrot ;
	public float Yrot = 5;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Offsets are added every frame, so the speed is in units per frame and depends on frame
		// rate.
		transform.position = new Vector3(transform.position.x + Xrot, transform.position.y + Yrot,transform.position.z + Zrot);
	}
}

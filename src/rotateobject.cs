using UnityEngine;

public class rotateobject : MonoBehaviour {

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
		// The angles are applied every frame, so the spin is in degrees per frame and depends on
		// frame rate.
		transform.Rotate(Xrot,Yrot,Zrot);
	}
}

using UnityEngine;

using System.Linq;
//===================to move the gun connected to the tank==================

public class tankgunmove : MonoBehaviour
{
	//================An vector to prepare for a plane test that we put on the ground to take the pposition of a touche====================

   public static GameObject fingerDetector;
   Vector3 touchPosition;
   bool gotTouch = false;

	public static tankgunmove Mee;
	bool once = true;

	// Use this for initialization
	void Start () 
	{
	
		print ("bth.......tankgunmove..........**");
		
		// Static reference to the most recently started instance.
		Mee = this;
		
		
		fingerDetector = GameObject.CreatePrimitive (PrimitiveType.Cube);
		
		// Hidden and without a collider, so the marker is never seen and never collides.
		fingerDetector.GetComponentInChildren<MeshRenderer>().enabled = false;
		fingerDetector.GetComponentInChildren<BoxCollider>().enabled = false;

	}
	void Update()
	{
		
		// Cleared every frame, so handleRaycast accepts at most one hit between Updates.
		gotTouch = false;
		
		if (Input.touchCount < 0)
			return;
		
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended)
			{
				
				// If several touches end in one frame, the last one listed is kept.
				touchPosition = touch.position;
				
				
			}
		}
	}

	public void handleRaycast(Vector3 Rayposition)
	{ 

		//======This function is used to get the touch position and move the gun at the right place in the game by detecting the touch and rotating in it's direction===========

		if (gotTouch)
			return;
		
		// The plane faces up through the tank's position, so the hit point is level with the tank
		// and the gun aims horizontally.
		Plane plane = new Plane(Vector3.up, transform.position);  //This allows to create a plane like a map, before it takes a ray.
		Ray ray = Camera.main.ScreenPointToRay(Rayposition);   //This allows to create a scray from the touch position
		float raylength = 0.0f;


		// Limits scale with screen width: at 1080 wide, x above 257 or y above 263 takes this
		// branch.
		if((Rayposition.x > Screen.width/4.2f) || (Rayposition.y > Screen.width/4.1f))
		{
			
			if(OptionsPAge.LeftHAndPlayer)
			{
				
				// If the ray runs parallel to the plane or points away from it, this fails and the
				// marker keeps its last position.
				if (plane.Raycast(ray, out raylength) )  //Test if the plane is attaquined by the ray, and tell tets that it's true by setting out the ray length to true and init fingerdetector position to  where the ray touch the plane.
				{
					
					gotTouch = true;
					Vector3 pos = ray.GetPoint(raylength);
					
					fingerDetector.transform.position = pos; //Allows to set init the position off the guru where the ray touch the plane.
				}
			}
			else
			{
				if (plane.Raycast(ray, out raylength) )  //Test if the plane is attaquined by the ray, and tell tets that it's true by setting out the ray length to true and init fingerdetector position to  where the ray touch the plane.
				{
					
					gotTouch = true;
					Vector3 pos = ray.GetPoint(raylength);
					
					fingerDetector.transform.position = pos; //Allows to set init the position off the guru where the ray touch the plane.
				}
			}
		}
		else if((Rayposition.x < Screen.width/1.2f) || (Rayposition.y > Screen.width/4.1f)) //If the touch is at the right location we replace ir to what it's supposed to be.
		{
			
			if (plane.Raycast(ray, out raylength) )  //Test if the plane is attaquined by the ray, and tell tets that it's true by setting out the ray length to true and init fingerdetector position to  where the ray touch the plane.
			{
				
				gotTouch = true;
				Vector3 pos = ray.GetPoint(raylength);
				
				fingerDetector.transform.position = pos; //Allows to set init the position off the guru where the ray touch the plane.
			}
			
			
			
			
			
		}
		else if (plane.Raycast(ray, out raylength) )  //Test if the plane is attaquined by the ray, and tell tets that it's true by setting out the ray length to true and init fingerdetector position to  where the ray touch the plane.
		{
			
			gotTouch = true;
			Vector3 pos = ray.GetPoint(raylength);
			
			fingerDetector.transform.position = pos; //Allows to set init the position off the guru where the ray touch the plane.
		}
		
	}
}

/*
 * Prints a greeting to the console whenever the object's collider is clicked.
 */
using UnityEngine;

public class textbutton : MonoBehaviour 
{
	void Start () 
	{
	
	}
	void Update () 
	{

	}

	void OnMouseDown()
	{
		print("helo");

	
	}
}

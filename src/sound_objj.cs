/*
 * Keeps its game object alive across scene loads once Start runs.
 */
using UnityEngine;

public class sound_objj : MonoBehaviour 
{

	void Start () 
	{
		DontDestroyOnLoad(this.gameObject);
	}
}

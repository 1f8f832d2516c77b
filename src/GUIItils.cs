using UnityEngine;

public class GUIItils
{
	/// <summary>
	/// The named object's GUITexture, its pixel inset scaled from the 1280 px wide layout to this
	/// screen.
	/// </summary>
	public static GUITexture FindAndFit (string name)
	{
		GUITexture t = GameObject.Find (name).GetComponent<GUITexture> ();
		float k = Screen.width / 1280f;
		t.pixelInset = new Rect (t.pixelInset.x * k, t.pixelInset.y * k, t.pixelInset.width * k, t.pixelInset.height * k);
		return t;
	}
}

/*
 * Reacts to mouse releases on the settings board. Any release over a physics collider with a
 * non-empty name plays the button sound. A release over one of the three on-screen buttons does
 * one of three things: it returns to the player selection scene, opens more games, or slides the
 * settings board off while sliding the control board in.
 */
using UnityEngine;

public class settings : MonoBehaviour 
{
	public GameObject setng_board;
	public GUITexture homebtn,mg_btn;
	public GUITexture cntrl_btn;

	public GameObject cntrl_board;

	private Ray ray;
	private RaycastHit hit = new RaycastHit();

	void Start () 
	{

	}
	void Update () 
	{
		if(Input.GetMouseButtonUp(0))
		{
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) 
			{

				if(hit.transform.name != string.Empty)
				{
					Btn_Sound.mee.btn_Sounds ();
				}
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			if(homebtn.GetScreenRect().Contains(Input.mousePosition))
			{
				Btn_Sound.mee.btn_Sounds ();
				// Time scale persists across scene loads, so it is reset to 1 before leaving.
				Time.timeScale = 1;
				Application.LoadLevel("player_selection");
			}
			if(mg_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				Btn_Sound.mee.btn_Sounds ();
				gameConfigs.moreGames();
			}
			if(cntrl_btn.GetScreenRect().Contains(Input.mousePosition))
			{
			iTween.MoveTo(setng_board.gameObject,iTween.Hash("x",5,"time",0.4,"delay",0.01f));
			iTween.MoveTo(cntrl_board.gameObject,iTween.Hash("x",0.26,"time",0.5,"delay",0.05f));
			}
		}
	}
}

/*
 * Handles the pause menu's GUITexture buttons when the mouse is released, testing each button's
 * screen rectangle against the pointer. Continue brings back the in-game UI and, half a second
 * later, the In_game status. Retry reloads the current level's scene, menu returns to player
 * selection, and the remaining button opens more games.
 */
using UnityEngine;

public class pauseHolder : MonoBehaviour {

	public GUITexture menu_btn;
	public GUITexture mg_btn;
	public GUITexture retry_btn;
	public GUITexture continue_btn;
	void enablegame()
	{
		menu.GameStatus = menu.In_game;
	}
	void Update () 
	{
		if(Input.GetMouseButtonUp(0))
		{
			if(continue_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				// The time scale goes back to 1 first, because the 0.5 s Invoke delay runs on
				// scaled time.
				Time.timeScale = 1.0f;
				Controller3DExample.mee.IngameHolder.SetActive(true);
				Controller3DExample.mee.pauseholder.SetActive(false);

				Invoke("enablegame",0.5f);
			}

			if(retry_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				Time.timeScale = 1.0f;
			switch(LevelSelection.worldnumber)
			{
			case 1:
				Application.LoadLevel("level1_" + LevelSelection.selectedLevel);
				break;
			case 2:
				Application.LoadLevel("level2_" + LevelSelection.selectedLevel);
				break;
				
			case 3:
				Application.LoadLevel("level3_" + LevelSelection.selectedLevel);
				break;
			}
			}
			if(mg_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				gameConfigs.moreGames();
			}
			if(menu_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				Time.timeScale = 1.0f;
				Application.LoadLevel("player_selection");
			}
		}
	}
}

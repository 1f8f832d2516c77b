/*
 * Fills a stats panel with the Play Games player's name, the detected country, the play, win and
 * loss counts, and a rank based on total wins. Start stores the instance in mee and runs
 * CheckThings. CheckThings first updates the stored rank in PlayerPrefs, then sizes the texts to
 * the screen width and writes them into Stats_txt slots 0 to 5.
 */
using UnityEngine;

public class statsBoard : MonoBehaviour 
{
	public static statsBoard mee;
	public GUIText[] Stats_txt;
	/// <summary>
	/// Indexed by the stored Playerrank, which the thresholds below set to 1 through 4; an unset
	/// pref reads as 0, Soldier.
	/// </summary>
	private string[] realPalyerRank = {"Soldier" , "Colonel", "Lieutenant", "Commander", "Chief"};
	
	public static string realPalyerName = "a";
	public static string realPalyerCountry = "a";

	// Use this for initialization
	void Start () 
	{
		mee = this;
		CheckThings();

	}

	// Check Player win and update it
	public void CheckThings()
	{
		if(!PlayGameServices.isSignedIn())
		{
			PlayGameServices.authenticate();
		}
		realPalyerName = PlayGameServices.getLocalPlayerInfo().name;
		realPalyerCountry = DisplayCountry.mee.countryDetection.countryName;
		

		
		// Player Ranking Prefs Update
		if(PlayerPrefs.GetInt(gameEnum.TotalWins)>= 5)
		{
			// Thresholds are checked in rising order, so the highest one met wins; 12 wins sets 1,
			// then 2, showing Lieutenant.
			PlayerPrefs.SetInt(gameEnum.Playerrank,1);
		}
		if(PlayerPrefs.GetInt(gameEnum.TotalWins)>= 10)
		{
			PlayerPrefs.SetInt(gameEnum.Playerrank,2);
		}
		if(PlayerPrefs.GetInt(gameEnum.TotalWins)>= 15)
		{
			PlayerPrefs.SetInt(gameEnum.Playerrank,3);
		}
		if(PlayerPrefs.GetInt(gameEnum.TotalWins)>= 21)
		{
			PlayerPrefs.SetInt(gameEnum.Playerrank,4);
		}
		for(int g=0;g<Stats_txt.Length;g++)
		{
			Stats_txt[g].fontSize = Screen.width/50;
		}
		Stats_txt[5].fontSize = Stats_txt[1].fontSize = Stats_txt[0].fontSize = Screen.width/40;
		Stats_txt[0].text = string.Empty + realPalyerName;
		Stats_txt[1].text = string.Empty + realPalyerCountry;
		Stats_txt[2].text = string.Empty + PlayerPrefs.GetInt(gameEnum.TotalNoofPlays);
		Stats_txt[3].text = string.Empty + PlayerPrefs.GetInt(gameEnum.TotalWins);
		Stats_txt[4].text = string.Empty + PlayerPrefs.GetInt(gameEnum.TotalLoss);
		Stats_txt[5].text = string.Empty + realPalyerRank[PlayerPrefs.GetInt(gameEnum.Playerrank)];
	}
	void Update () 
	{
	
	}
}

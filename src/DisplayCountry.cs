using UnityEngine;
using System.Globalization;

public class DisplayCountry : MonoBehaviour
{
	public static DisplayCountry mee;
	public CountryDetection countryDetection = new CountryDetection ();

	void Awake ()
	{
		mee = this;
	}

	/// <summary>
	/// The player's country, from this machine's region.
	/// </summary>
	public class CountryDetection
	{
		public string countryName = RegionInfo.CurrentRegion.EnglishName;
	}
}

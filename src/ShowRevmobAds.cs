using UnityEngine;
using System.Collections.Generic;

public class ShowRevmobAds : MonoBehaviour
{
	
	/// <summary>
	/// Both platforms share one key per entry; RevMob picks the entry for the running platform.
	/// </summary>
	private static readonly Dictionary<string,string> appIds = new Dictionary<string, string> {
		{ "Android", "YOUR_REVMOB_APP_ID" },
		{ "IOS", "YOUR_REVMOB_APP_ID" }
	};
	
	//Replace by your AppId from the RevMob Dashboard
	
	//Declare globals
	private RevMob revmob;
	private RevMobFullscreen fullscreen;

	/// <summary>
	/// A fullscreen ad is shown every time this object wakes, i.e. on each scene load that contains
	/// it.
	/// </summary>
	void Awake ()
	{
		//Call RevMob.Start with your appId
		revmob = RevMob.Start(appIds, "RevmobAd");
		//Create an instance of the RevMobFullscreen:
		fullscreen = revmob.CreateFullscreen();
		
		//Show the fullscreen ad
		fullscreen.Show ();
	}
}

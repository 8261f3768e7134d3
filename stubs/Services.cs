// Stand-ins for the RevMob ads, Google Analytics and Google Play games sign-in: ads and reports go to
// standard output.
using System;
using System.Collections.Generic;
using UnityEngine;

public class RevMob {
	string appId;
	public static RevMob Start (Dictionary<string, string> appIds, string gameObjectName) { return new RevMob { appId = appIds["Android"] }; }
	public RevMobFullscreen CreateFullscreen () { return new RevMobFullscreen { appId = appId }; }
}

public class RevMobFullscreen {
	internal string appId;
	public void Show () { Console.WriteLine("RevMob fullscreen ad for " + appId); }
}

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;
	void Awake () { instance = this; }
	public void LogScreen (string title) { Console.WriteLine("Analytics: " + title); }
}

public class PlayGameServices {
	// No one is signed in, so the player's name is empty.
	public static GPGPlayerInfo getLocalPlayerInfo () { return new GPGPlayerInfo(); }
}

public class GPGPlayerInfo { public string name = ""; }

using UnityEngine;

public class GameTools {
	public static bool music=true;
	public static bool sound=true;
	// The "tutorial" pref is 1 once the tutorial is done.
	public static bool tutorial=PlayerPrefs.GetInt("tutorial")==0;
	public static bool gameOver;
	public static int mass;
	public static int coins;
	public static int tramplinsCount;
}

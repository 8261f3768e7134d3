/*
 * Settings screen handlers that flip the shared music, sound and tutorial flags in GameTools and
 * swap each button's sprite to match the new state.
 */
using UnityEngine;

public class SettingsButtons : MonoBehaviour {

	public Sprite music_on;
	public Sprite music_off;
	public Sprite sound_on;
	public Sprite sound_off;
	public Sprite tutorial_on;
	public Sprite tutorial_off;
	public UI2DSprite music;
	public UI2DSprite sound;
	public UI2DSprite tutorial;

	/// <summary>
	/// Shows the current flag values, so the sprites match state set before this screen opened.
	/// </summary>
	public void Start () {
		music.sprite2D=GameTools.music?music_on:music_off;
		sound.sprite2D=GameTools.sound?sound_on:sound_off;
		tutorial.sprite2D=GameTools.tutorial?tutorial_on:tutorial_off;
	}
	void Update () {
		Debug.Log(GameTools.tutorial);
	}

	public void Music () {
		GameTools.music=GameTools.music?false:true;
		music.sprite2D=GameTools.music?music_on:music_off;
		// Applies the music toggle at once by setting the volume of the object named MainAudio to
		// 1 or 0.
		GameObject.Find("MainAudio").audio.volume=GameTools.music?1:0;
	}
	public void Sound () {
		GameTools.sound=GameTools.sound?false:true;
		sound.sprite2D=GameTools.sound?sound_on:sound_off;
	}
	public void Back () {
		Application.LoadLevel(0);
	}
	public void Tutorial () {
		GameTools.tutorial=GameTools.tutorial?false:true;
		tutorial.sprite2D=GameTools.tutorial?tutorial_on:tutorial_off;
		// The saved key is the inverse of the flag: 1 is stored when the tutorial is turned off,
		// as Tutorial does once it finishes.
		if(!GameTools.tutorial)
			PlayerPrefs.SetInt("tutorial",1);
		else
			PlayerPrefs.SetInt("tutorial",0);
			
	}
}

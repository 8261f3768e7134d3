/*
 * Plays the tutorial hint animations once the camera's intro animation stops, in a swipe or a tilt
 * variant chosen by the static swipe flag, hiding hint items between steps. It removes itself when
 * the tutorial is off, when the game ends after the hints have started, or when the sequence
 * completes and is saved as done.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {
	public GameObject cam;
	public Transform[] items;
	public bool started;
	public static bool swipe;
	public bool playAgain;
	
	void Start () {
		if(!GameTools.tutorial)
			Destroy(gameObject);
	}
	void Update () {
		if(!cam.animation.isPlaying&&!started)
			Animate();
		if(GameTools.gameOver&&started)
			Destroy(gameObject);
	}
	public void Animate () {
		StartCoroutine(Anim());
	}
	/// <summary>
	/// started blocks a second run, whether it comes from Update or from an outside Animate call.
	/// </summary>
	IEnumerator Anim () {
		if(started)
			yield break;
		started=true;
		// Holds the hints back while the game is over.
		while(GameTools.gameOver)
			yield return null;
		if(swipe)
		{
			animation.Play("TutorialDown");
			yield return new WaitForSeconds(animation["TutorialDown"].length);
			items[0].gameObject.SetActive(false);
			animation.Play("TutorialUp");
			yield return new WaitForSeconds(animation["TutorialUp"].length);
			items[1].gameObject.SetActive(false);
			animation.Play("TutorialLeft");
			yield return new WaitForSeconds(animation["TutorialLeft"].length);
			items[2].gameObject.SetActive(false);
			animation.Play("TutorialRight");
			yield return new WaitForSeconds(animation["TutorialRight"].length);
		}
		else
		{
			animation.Play("TutorialTilt");
			// The tilt hint gets a fixed 5 seconds; the down and up hints then play at 0.8 speed.
			yield return new WaitForSeconds(5);
			items[4].gameObject.SetActive(false);
			items[5].gameObject.SetActive(false);
			animation["TutorialDown"].speed=0.8f;
			animation.Play("TutorialDown");
			yield return new WaitForSeconds(animation["TutorialDown"].length);
			items[0].gameObject.SetActive(false);
			animation["TutorialUp"].speed=0.8f;
			animation.Play("TutorialUp");
			yield return new WaitForSeconds(animation["TutorialUp"].length);
		}
		GameTools.tutorial=false;
		PlayerPrefs.SetInt("tutorial",1);
		Destroy(gameObject);
	}
}

/*
 * Shows a 3-2-1 countdown on its label, then relaunches the snowball with the stored velocity and
 * starts its invulnerability window.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {
	public GameObject snowball;
	public static Vector3 velocity;

	void Start () {
	
	}
	public void Animate () {
		StartCoroutine(Anim());
	}
	IEnumerator Anim () {
		snowball.renderer.enabled=true;
		// Three steps of 0.5 s, so the ball resumes after 1.5 s.
		for(int i=3;i>0;i--)
		{
			GetComponent<UILabel>().text=i+"";
			yield return new WaitForSeconds(0.5f);
		}
		snowball.rigidbody.velocity=velocity;
		snowball.rigidbody.constraints=RigidbodyConstraints.FreezePositionX;
		GameTools.gameOver=false;
		SnowBall.saveMe=true;
		SnowBall.saveMeTimer=Time.time;
		gameObject.SetActive(false);
	}
}

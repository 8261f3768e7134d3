/*
 * When the player's snowball enters, cuts its speed to a fifth and switches it from the SnowBall
 * and Control scripts to GORKA, showing gorka.
 */
using UnityEngine;
using System.Collections;

public class TramplinGorka : MonoBehaviour {

	public Control control;
	public GameObject gorka;

	void OnTriggerEnter (Collider col) {
		if(col.transform.parent.CompareTag("Player"))
		{
			GameObject snowball=col.transform.parent.gameObject;
			snowball.rigidbody.velocity*=0.2f;
			snowball.GetComponent<GORKA>().enabled=true;
			snowball.GetComponent<SnowBall>().enabled=false;
			control.enabled=false;
			gorka.SetActive(true);
			// Deactivates itself so the switch happens once.
			gameObject.SetActive(false);
		}
	}
	IEnumerator Fly (GameObject snowball) {
		yield return new WaitForEndOfFrame();
	}
}

/*
 * Counts a ramp hit and sets the entering parent's z velocity to -60.
 */
using UnityEngine;

public class TramplinFriction : MonoBehaviour {
	
	void OnTriggerEnter (Collider col) {
		GameTools.tramplinsCount++;
		GameObject snowball=col.transform.parent.gameObject;
		snowball.rigidbody.velocity=new Vector3(snowball.rigidbody.velocity.x,snowball.rigidbody.velocity.y,-60);
	}
}

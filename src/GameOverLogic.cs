using UnityEngine;

public class GameOverLogic : MonoBehaviour {

	void OnCollisionEnter () {
		// Keeps the ball's velocity for Timer to restore, and stops and hides the ball.
		GameObject snowball=transform.parent.gameObject;
		Timer.velocity=snowball.rigidbody.velocity;
		snowball.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
		snowball.renderer.enabled=false;
		GameTools.gameOver=true;
	}
}

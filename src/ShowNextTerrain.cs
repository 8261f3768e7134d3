/*
 * Activates the assigned next terrain piece when any collider enters this trigger.
 */
using UnityEngine;

public class ShowNextTerrain : MonoBehaviour {

	public GameObject nextTerrain;
	void OnTriggerEnter () {
		nextTerrain.SetActive(true);
	}
}

/*
 * A pickup that removes itself when an object tagged Player enters its trigger.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {
	void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.tag == "Player") {
			Destroy (gameObject);
		}
	}
}

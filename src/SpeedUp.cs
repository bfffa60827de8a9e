/*
 * A pickup that removes itself as soon as an object tagged Player enters its trigger.
 */
using UnityEngine;

public class SpeedUp : MonoBehaviour {
	void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.tag == "Player") {
			Destroy (gameObject);
		}
	}

	
	}

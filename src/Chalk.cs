using UnityEngine;

public class Chalk : MonoBehaviour {

	private tk2dAnimatedSprite image_anime;

	// Use this for initialization
	void Start () {
		// The component is optional; without one the chalk only works as a pickup.
		if (gameObject.GetComponent<tk2dAnimatedSprite> () != null) {
			image_anime = gameObject.GetComponent<tk2dAnimatedSprite> ();
			image_anime.Play ();
		}
	}

	void OnBecameVisible (){
		enabled=true;
		renderer.enabled=true;
	}
	
	void OnBecameInvisible (){
		// Stays drawn, to be seen again, and updating, so a chalk that fell out of view still goes at -5.
	}

	void Update () {
		// The chalk is removed after falling to a height of -5 or lower.
		if (gameObject.transform.position.y <= -5) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.tag == "Player") {
			Destroy (gameObject);
		}
	}

}

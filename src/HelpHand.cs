using UnityEngine;

public class HelpHand : MonoBehaviour {
	
	tk2dSprite sprite;
	
	Vector3 position;
	
	// Use this for initialization
	void Start () {
		sprite = gameObject.GetComponent<tk2dSprite>();
		position = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Pins the object to its start position every frame, which cancels any movement from
		// elsewhere.
		gameObject.transform.position = position;
		
	}
}

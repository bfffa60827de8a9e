/*
 * A spider thread that grows upward 2 units per physics step, widening its sprite, until it
 * reaches y 200 or touches a collider with another tag. Once the spider is gone or returnflg is
 * set, the sprite slides up and narrows at about 1.33 per step. When the width reaches zero, both
 * objects are destroyed.
 */
using UnityEngine;

public class Thread : MonoBehaviour {

	public tk2dSprite sprite;
	public GameObject spider;

	public bool returnflg;

	Vector3 StartPos;
	Vector3 SpriteSize;
	Vector3 SpritePos;

	float Speed = 2f;
	float ReturnSpeed;
	float Limit_y = 200f;
	bool Extendflg = true;
	

	// Use this for initialization
	void Start () {
		StartPos = gameObject.transform.position;
		SpriteSize = sprite.scale;
		SpritePos = sprite.gameObject.transform.position;
		// The retract speed is Speed divided by 1.5, about 1.33 per step.
		ReturnSpeed=Speed/1.5f;
	}
	
	void FixedUpdate () {
		if (Extendflg) {
			StartPos.y += Speed;
			SpriteSize.x+= Speed*0.0033f;
			gameObject.transform.position = StartPos;
			sprite.scale=SpriteSize;
			if(gameObject.transform.position.y >= Limit_y)
			{
				Extendflg=false;
			}
		}

		if(spider == null || returnflg)
		{
			SpritePos.y+= ReturnSpeed;
			SpriteSize.x-= ReturnSpeed*0.0033f;
			sprite.gameObject.transform.position = SpritePos;
			sprite.scale=SpriteSize;
			if(SpriteSize.x <= 0)
			{
				Destroy(sprite.gameObject);
				Destroy(gameObject);
			}
		}


	}
	
	void OnTriggerEnter (Collider collider) {
		if (Extendflg) {
			// Needle, Thread, Untagged and Chalk colliders let the thread keep growing. Any other
			// tag stops it.
			if (collider.gameObject.tag == "Needle" ||collider.gameObject.tag == "Thread"  ||collider.gameObject.tag == "Untagged" ) {
			} else if(collider.gameObject.tag == "Chalk"){
			} else {
					Extendflg = false;
			}
		}
	}
}

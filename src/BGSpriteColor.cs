/*
 * Cycles a sprite's colour between blue and red every frame, with green fixed at 0.5. Speed
 * reverses whenever r reaches 0 or 1.
 */
using UnityEngine;

public class BGSpriteColor : MonoBehaviour {
	
	private const float G = 0.5f;
	private const float A = 1f;
	
	private tk2dSprite sprite;
	Color tmp;
	/// <summary>
	/// Only b is initialised to 1; r starts at 0, so the first colour is (0, 0.5, 1).
	/// </summary>
	float r,b = 1f;
	
	public float Speed = 0.001f;
	
	// Use this for initialization
	void Start () {
		sprite = transform.GetComponent<tk2dSprite>();
		tmp = new Color(r,G,b,A);
		sprite.color = tmp;
	}
	
	// Update is called once per frame
	void Update () {
		r += Speed;
		// Because b moves opposite to r from (0, 1), r + b stays 1 and b bottoms out exactly when
		// r peaks.
		b += Speed * -1;
		
		if( r < 0 ){
			r = 0;
			Speed = Speed * -1;
		}  else if( r > 1 ){
			r = 1;
			Speed = Speed * -1;
		}
		
		if( b < 0 ){
			b = 0;
		} else if( b > 1 ){
			b = 1;
		}
		
		tmp = new Color(r,G,b,A);
		sprite.color = tmp;
	}
}

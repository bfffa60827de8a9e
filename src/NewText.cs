/*
 * Pulses a TextMesh's alpha up to 1, down to about 0.3 and back, writing the inspector-set color
 * to its material each frame.
 */
using UnityEngine;

public class NewText : MonoBehaviour {
	
	const int STATE_ALPHA_START = 0;
	const int STATE_ALPHA_END = 1;
	
	TextMesh text_mesh;
	public Color color;

	int State;
	// Use this for initialization
	void Start () {
		text_mesh = gameObject.GetComponent<TextMesh>();
		text_mesh.renderer.material.color = this.color;
	}
	
	// Update is called once per frame
	void Update () {
		switch( State ){
			case STATE_ALPHA_START :
				// Steps are 0.08 per frame, so alpha can pass 1 slightly before the state flips.
				if( color.a < 1.0f ){
					color.a += 0.08f;
				} else {
					State = STATE_ALPHA_END;
				}
				break;
			case STATE_ALPHA_END :
				if( color.a > 0.3f ){
					color.a -= 0.08f;
				} else {
					State = STATE_ALPHA_START;
				}
				break;
		}
		text_mesh.renderer.material.color = this.color;
	}
}

/*
 * Fades out and removes a drawn chalk line. Each physics step drains LifeTime from 70 at a rate
 * set by state, and the sprite alpha follows LifeTime/70.
 */
using UnityEngine;

public class ChalkLine : MonoBehaviour {

	bool DeleteFlg;
	public bool EraserDeleteFlg;

	float LifeTime=70;
	public float LifeSpeed=0.1f;

	public tk2dSprite sprite;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {

		// The eraser outranks a player hit. At 2.3 per step a full 70 is gone in about 31 steps,
		// at 1 in 70 steps, and when idle at 0.1 in 700.
		if(EraserDeleteFlg)
		{
			LifeSpeed=2.3f;
		}
		else if(DeleteFlg)
		{
			LifeSpeed=1;
		}
		else
		{
			LifeSpeed=0.1f;
		}

		if(LifeTime > 0)
			LifeTime-=LifeSpeed;
		else
			Destroy(this.gameObject);

		
		if(!Define.DEFINE_WHITE_MODE_FLG){
			sprite.color = new Color(1.0f,1.0f,1.0f,LifeTime/70.0f);


		}else
		{
			sprite.color = new Color(0.0f,0.0f,0.0f,LifeTime/70.0f);

		}
	}

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Player") {
			DeleteFlg=true;
		}
	}

	public void EraserDelete(){

		EraserDeleteFlg=true;


	}

	public void SetLifeTime(float per){

		// Scales the remaining life. At full life, a per of 0.5 leaves 35, so the line starts half
		// transparent.
		LifeTime*=per;

	}
}

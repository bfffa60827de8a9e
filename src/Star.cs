/*
 * A star that bobs half a unit above and below its start point. Once a magnet area enters its
 * trigger, it follows a Bezier curve toward that area instead. Start waits a random delay of up to
 * one second before bobbing begins, so stars placed together move out of step. Each step re-aims
 * the curve's end at the magnet area. Leaving the area stops the pull where the star stands.
 */
using UnityEngine;
using System.Collections;

public class Star : MonoBehaviour {

	private GameObject player_magnet_area;

	private bool MagnetFlg;

	//ベジェ曲線クラス
	private Bezier myBezier;
	private float t;

	private float delay;

	private Vector3 maxpos;
	private Vector3 minpos;

	private bool maxflg;
	private bool minflg;

	private float time=2f;

	// Use this for initialization
	void Start () {
		maxpos = this.gameObject.transform.position;
		minpos = maxpos;
		maxpos.y+=0.5f;
		minpos.y-=0.5f;

		delay = Random.value;
		StartCoroutine ("MoveDelay");
	}
	
	void OnBecameVisible (){
		enabled=true;
		renderer.enabled=true;
	}
	
	void OnBecameInvisible (){
		enabled=false;
	}

	void FixedUpdate () {
		//ベジェ曲線
		if(MagnetFlg){
			myBezier.p3 = player_magnet_area.transform.position;
			this.transform.position = myBezier.GetPointAtTime(t);
			// t reaches 1 after 50 steps and is held there, so from then on the star sits on the
			// magnet area itself.
			t=t+0.02f;
			if(t>=1){
				t=1;
			}
		}else{

			float currentY =this.gameObject.transform.position.y;
			float addY;

			if(maxflg){
			// Closes 5% of the gap each step. The star turns back once a step would be under 0.01,
			// which is about 0.2 short of the limit.
			addY=(maxpos.y - currentY)*0.05f;
				if(addY<0.01f){
					addY=0;
					maxflg = false;
					minflg = true;
				}
				transform.Translate(0,addY,0);
			}else if(minflg){

			addY=(minpos.y - currentY)*0.05f;
				if(addY>-0.01f){
					addY=0;
					maxflg = true;
					minflg = false;
				}
				
				transform.Translate(0,addY,0);
			}





			
		}
		
	}

	//星のTriggerEnterイベント*********
	void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.tag == "Player") {
			Destroy (gameObject);
		}
		
		if (collider.gameObject.tag == "PlayerMagnetArea" && !MagnetFlg) {
			MagnetFlg=true;
			player_magnet_area=collider.gameObject;
			t=0;
			//ベジェ曲線
			myBezier = new Bezier(gameObject.transform.position,Vector2.zero,Vector2.zero,player_magnet_area.transform.position);
		}
		
	}
	
	void OnTriggerExit (Collider collider) {
		if(collider.gameObject.tag == "PlayerMagnetArea")
			MagnetFlg=false;
	}

	IEnumerator MoveDelay()
	{
		yield return new WaitForSeconds(delay);
		maxflg=true;
	}
	IEnumerator MoveMax()
	{

		
		yield return new WaitForSeconds(time/2);

		if(!MagnetFlg )
		iTween.MoveTo(gameObject,maxpos,time);

		StartCoroutine("MoveMin");
	}

	IEnumerator MoveMin()
	{

		
		yield return new WaitForSeconds(time/2);

		if(!MagnetFlg )
		iTween.MoveTo(gameObject,minpos,time);
		StartCoroutine("MoveMax");

	}



}

using UnityEngine;

public class BigStar : MonoBehaviour {
	
	private GameObject player_magnet_area;
	
	private bool MagnetFlg;

	public GetSterEffect get_star_effect;
	public MoveStarParticle move_star_particle;
	
	//ベジェ曲線クラス
	private Bezier myBezier;
	private float t;
	
	/// <summary>
	/// Updates stop while off screen, which also pauses the magnet pull. The renderer stays on, as
	/// a disabled one is never seen again.
	/// </summary>
	void OnBecameVisible (){
		enabled=true;
		renderer.enabled=true;
	}
	
	void OnBecameInvisible (){
		enabled=false;
	}
	
	/// <summary>
	/// While the magnet pulls, the end point follows the player every step and t rises by 0.02,
	/// reaching the player in 50 steps and then holding there.
	/// </summary>
	void FixedUpdate () {
		//ベジェ曲線
		if(MagnetFlg){
			myBezier.p3 = player_magnet_area.transform.position;
			this.transform.position = myBezier.GetPointAtTime(t);
			t=t+0.02f;
			if(t>=1){
				t=1;
			}
		}
		
	}
	
	//星のTriggerEnterイベント*********
	void OnTriggerEnter (Collider collider) {
		if(collider.gameObject.tag == "Player") {
			// The particle takes its rotation from the prefab, not from the star.
			Instantiate (move_star_particle, gameObject.transform.position, move_star_particle.transform.rotation);
			Destroy(this.gameObject);
		}

		// The curve is built only on first entry, so overlapping magnet areas do not restart it.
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
}

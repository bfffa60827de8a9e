/*
 * Sets up a death animation object once at Start: picks one of four dash sprites from the white
 * and droid mode flags, raises the stored LongestRecord outside ex mode, then throws the body
 * upward.
 */
using UnityEngine;


public class DeadAnime : MonoBehaviour {

       

	private Rigidbody rigidbody;

    private tk2dSprite Sprite;

	// 初期化

	void Start () {
		// 画像を取得する

		Sprite = gameObject.GetComponent<tk2dSprite>();

         if( Define.DEFINE_WHITE_MODE_FLG ) {
             if( Define.DEFINE_DROID_MODE_FLG ) {
				Sprite.spriteId = Sprite.GetSpriteIdByName("droid_dash1_white");
             }else{
                Sprite.spriteId = Sprite.GetSpriteIdByName("player_dash1_white");
             }
		}else{
            if( Define.DEFINE_DROID_MODE_FLG ) {
				Sprite.spriteId = Sprite.GetSpriteIdByName("droid_dash1");
                }else{
                Sprite.spriteId = Sprite.GetSpriteIdByName("player_dash1");
            }
		}

		// The ex mode never updates the record; PlayerPrefs stores the greatest x seen, starting
		// from -100 when absent.
		if( Define.GAME_MODE != Define.DEFINE_EX_MODE ) {
           if(PlayerPrefs.GetFloat("LongestRecord", -100) < gameObject.transform.position.x)
               PlayerPrefs.SetFloat("LongestRecord", gameObject.transform.position.x);
		}



		rigidbody = gameObject.GetComponent<Rigidbody>();





		// VelocityChange ignores mass, so the upward speed rises by exactly 70 in one step and
		// gravity then pulls the body back down.
		rigidbody.AddForce(Vector3.up * 70, ForceMode.VelocityChange);



		
	}



	

	

	
}

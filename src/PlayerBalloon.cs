/*
 * Shows the chosen character, plus a height marker for when the player is off the top. Start plays
 * the animation saved under SelectCharacter. Each physics step then measures the player's height
 * above SkyPosition, and the frame and text are shown only while that height is positive.
 */
using UnityEngine;

public class PlayerBalloon : MonoBehaviour {

	//スプライト
	public tk2dAnimatedSprite image_anime;
	
	//カメラ変数
	public GameObject GroundPosition;
	public GameObject SkyPosition;
	public GameObject Frame;//フレーム用意ね

	//プレイヤー
	public Player player;

	float Height;

	//高さ計測テキスト
	public TextMesh height_text;

	//高さがオーバーしたときのフラグ
	public bool DisplayOutFlg;

	//プレイヤーの高さ変数
	int CharaDate;
	public SelectCharacterDisplay chara_datas;
	string[] chara_sprite;


	// Use this for initialization
	void Start () {
		//選んだプレイヤーの情報をセットして表示
		CharaDate = PlayerPrefs.GetInt ("SelectCharacter");
		chara_sprite = chara_datas.chara_anime;

		image_anime.Play (chara_sprite [CharaDate]);
		Frame.gameObject.SetActive (false);

	}
	
	void FixedUpdate () {

		Height = player.transform.position.y - SkyPosition.transform.position.y;

		if (player.transform.position.y > SkyPosition.transform.position.y) {

			if(!Frame.gameObject.activeSelf)
				Frame.gameObject.SetActive(true);

			// The cast applies to Height before the division, so 57.8 becomes 57, then 5, shown as
			// 5m.
			height_text.text = (int)Height/10 +"m";
			DisplayOutFlg = true;
		}
		else{

			if(Frame.gameObject.activeSelf)
				Frame.gameObject.SetActive(false);

			DisplayOutFlg = false;
		}
	
	}

	/// <summary>
	/// Returns the value from the last FixedUpdate, which is negative while the player is below
	/// SkyPosition.
	/// </summary>
	public float GetHeight(){





		return Height;




	}
}

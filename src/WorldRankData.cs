/*
 * One world-ranking row holding a rank number, name, score and optional character sprite, fading
 * out as it scrolls past the TopFade or BottomFade heights.
 */
using UnityEngine;

public class WorldRankData : MonoBehaviour {

	public TextMesh num_text;
	public TextMesh name_text;
	public TextMesh score_text;
	public tk2dSprite chara_sprite;
	public GameObject text_object;
	public GameObject TopFade;
	public GameObject BottomFade;
	private float Alpha = 1.0f;
	// Use this for initialization
	void Start () {
		if( chara_sprite == null ){
			Debug.Log("Miss!! " + gameObject.name);
		}
		chara_sprite.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if( gameObject.transform.position.y > TopFade.transform.position.y ){
			// Alpha falls by 0.5 per world unit beyond the bound: 1 unit above TopFade gives 0.5,
			// and 2 or more gives 0.
			Alpha = 1.0f - ( gameObject.transform.position.y - TopFade.transform.position.y ) / 2.0f;
			if( Alpha < 0f ){
				Alpha = 0f;
			}
			if( Alpha >= 1f ){
				Alpha = 0.0f;
			}
		} else if ( gameObject.transform.position.y < BottomFade.transform.position.y ){
			Alpha = 1.0f - ( BottomFade.transform.position.y - gameObject.transform.position.y ) / 2.0f;
			if( Alpha < 0f ){
				Alpha = 0f;
			}
			if( Alpha >= 1f ){
				Alpha = 0.0f;
			}
		} else {
			Alpha = 1.0f;
		}

		// At alpha 0 the whole text object is deactivated, and colors are written only while it is
		// active, so a hidden row keeps its last colors.
		if( Alpha <= 0f ){
			if (text_object.gameObject.activeSelf){
				text_object.gameObject.SetActive(false);
			}
		} else {
			if (!text_object.gameObject.activeSelf){
				text_object.gameObject.SetActive(true);
			}
		}

		if( text_object.gameObject.activeSelf ){
			num_text.renderer.material.color = new Color(1f,1f,1f,Alpha);
			name_text.renderer.material.color = new Color(1f,1f,1f,Alpha);
			score_text.renderer.material.color = new Color(1f,1f,1f,Alpha);
			chara_sprite.color = new Color(1f,1f,1f,Alpha);
		}
	}

	public void SetRankData(string num, string name, string score, string chara ){
		num_text.text = num;
		name_text.text = name;
		score_text.text = score;
		// An empty chara leaves the sprite as it was; since Start hides the sprite, a call made
		// before this object's Start loses it.
		if( chara != "" ){
			chara_sprite.gameObject.SetActive(true);
			chara_sprite.spriteId = chara_sprite.GetSpriteIdByName(chara);
		}
	}
}

/*
 * Picks the button's tk2d sprite once at start by system language: the Japanese name on Japanese
 * systems, and the English name for every other language.
 */
using UnityEngine;

public class ButtonSpriteChanger : MonoBehaviour {

	tk2dSprite button;

	public string bt_jp_name;
	public string bt_en_name;

	// Use this for initialization
	void Start () {

		string lang = Application.systemLanguage.ToString ();

		button = transform.gameObject.GetComponent<tk2dSprite>();

		if(lang == "Japanese"){
			button.spriteId = button.GetSpriteIdByName(bt_jp_name);
		}else{
			button.spriteId = button.GetSpriteIdByName(bt_en_name);
		}
	
	}
}

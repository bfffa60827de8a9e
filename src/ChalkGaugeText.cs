/*
 * Fills a text mesh once at start from four inspector strings, chosen by system language and by
 * the white-mode flag in Define. Every non-Japanese language gets the English pair.
 */
using UnityEngine;

public class ChalkGaugeText : MonoBehaviour {

	TextMesh text_mesh;

	public string Japanese=string.Empty;
	public string English=string.Empty;
	public string JapaneseWhite=string.Empty;
	public string EnglishWhite=string.Empty;

	// Use this for initialization
	void Start () {
		text_mesh = gameObject.GetComponent<TextMesh>();


		string lang = Application.systemLanguage.ToString ();
		if(lang == "Japanese"){
			if (Define.DEFINE_WHITE_MODE_FLG)
				text_mesh.text = JapaneseWhite;
			else
				text_mesh.text = Japanese;
		}else{
			if (Define.DEFINE_WHITE_MODE_FLG)
				text_mesh.text = EnglishWhite;
			else
				text_mesh.text = English;
		}
	
	}
}

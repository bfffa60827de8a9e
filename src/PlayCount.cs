using UnityEngine;

/// <summary>
/// Play count as the result saves it (an int); an absent key shows 0.
/// </summary>
public class PlayCount : MonoBehaviour {

	public TextMesh play_title_text;
	public TextMesh play_count_text;

	private string language;
	// Use this for initialization
	void Start () {
		language = Application.systemLanguage.ToString();
		if( language == "Japanese" ){
			play_count_text.text = PlayerPrefs.GetInt("PlayCount",0)+"回";
		} else {
			// Non-Japanese text gets no unit suffix.
			play_count_text.text = PlayerPrefs.GetInt("PlayCount",0)+"";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

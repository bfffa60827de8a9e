/*
 * Hides the key and point markers at start when the saved unlock value for CharaNo 2 to 5 is 1.
 * Other numbers leave UnlockDecision at 0, so the markers stay shown. KeyDisplay and KeyHide
 * switch both markers together.
 */
using UnityEngine;

public class UnlockDisplay : MonoBehaviour {

	public int CharaNo;
	int UnlockDecision;

	public GameObject Key;
	public GameObject Point;

	// Use this for initialization
	void Start () {
		switch (CharaNo) {
		case 2:
			UnlockDecision = PlayerPrefs.GetInt("Character2Decision");
			break;
		case 3:
			UnlockDecision = PlayerPrefs.GetInt("Character3Decision");
			break;
		case 4:
			UnlockDecision = PlayerPrefs.GetInt("Character4Decision");
			break;
		case 5:
			UnlockDecision = PlayerPrefs.GetInt("Character5Decision");
			break;
		default:
			break;
		}
			

		if(UnlockDecision==1){
			Key.SetActive(false);
			Point.SetActive(false);
		}else{

		}
	}

	public void KeyDisplay(){
		Key.SetActive(true);
		Point.SetActive(true);
	}
	public void KeyHide(){
		Key.SetActive(false);
		Point.SetActive(false);
	}
}

/*
 * Shows the top ranking score with a language-dependent suffix, or hides its labels when that
 * score is zero, and moves this object along a Bezier curve ending at HomePosition.
 */
using UnityEngine;

public class BestScore : MonoBehaviour {

	public TextMesh best_title_text;
	public TextMesh best_score_text;

	Bezier myBezier;
	float t = 0f;
	public GameObject HomePosition;
	private bool move_end;
	private string language;

	void Start(){
		language = Application.systemLanguage.ToString();
		// An absent key reads as "0" and hides both labels; a stored string that is not an integer
		// makes int.Parse throw.
		if( int.Parse( PlayerPrefs.GetString("RankingScore1","0") ) == 0 ){
			best_title_text.gameObject.SetActive(false);
			best_score_text.gameObject.SetActive(false);
		} else {
			if( language == "Japanese" ){
				best_score_text.text = PlayerPrefs.GetString("RankingScore1","0") + "点";
			} else {
				best_score_text.text = PlayerPrefs.GetString("RankingScore1","0") + "pt";
			}
		}
	}

	void Update () {
		if( !move_end ){
			Vector3 start_pos = HomePosition.transform.position;
			start_pos.x -= 200f;
			myBezier = new Bezier( start_pos , Vector3.left * 30, Vector3.right * 30, HomePosition.transform.position );
			Vector3 pos = myBezier.GetPointAtTime(t);

			transform.position = pos;
		}
		// t rises 0.02 per frame, about 50 frames from 0 to 1, then is held at 1.
		if( t < 1.0f ) {
			t += 0.02f;
		} else {
			t = 1.0f;
		}
	}
}

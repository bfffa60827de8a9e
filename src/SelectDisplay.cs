/*
 * Highlights the selected entry and fills in its details. Update pulses the sprite alpha between
 * 0.3 and 1. Teleportation moves the highlight to the given local spot and writes entry n's name,
 * description and three status bars.
 */
using UnityEngine;

public class SelectDisplay : MonoBehaviour {
	
	private const int STATE_ALPHA_START = 0;
	private const int STATE_ALPHA_END = 1;

	public TextMesh text_name;
	public TextMesh text_name_sub;
	public TextMesh text_Description;

	public string[] NameJapanese;
	public string[] NameEnglish;
	public string[] DescriptionJapanese;
	public string[] DescriptionEnglish;
	
	int State;
	tk2dSprite sprite;
	
	Color color = new Color(1f,1f,1f,0.3f);

	public int[] life;
	public int[] speed;
	public int[] gravity;

	public StatusBarController[] status;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();
		sprite.color = color;
	}
	
	// Update is called once per frame
	void Update () {
		// The state flips at each end, and each step is 0.03, so going from 0.3 to 1 takes about
		// 24 frames.
		switch (State) {
		case  STATE_ALPHA_START:
			if (color.a < 1) {
				color.a += 0.03f;
			} else {
				State = STATE_ALPHA_END;
			}
			break;
		case  STATE_ALPHA_END:
			if (color.a > 0.3f) {
				color.a -= 0.03f;
			} else {
				State = STATE_ALPHA_START;
			}	
			break;
		}

		sprite.color = color;
	}

	public void Teleportation(float x, float y, int n)
	{
		string lang = Application.systemLanguage.ToString ();

		if(lang == "Japanese"){
			text_name.text = NameJapanese[n];
			text_name_sub.text = text_name.text;
			text_Description.text = DescriptionJapanese[n];
		}else{
			text_name.text = NameEnglish[n];
			text_name_sub.text = text_name.text;
			text_Description.text = DescriptionEnglish[n];
		}

		transform.localPosition = new Vector3 (x, y, -11);

		// The bars are filled in the order life, speed, gravity. The status array needs at least
		// three bars, and n must index every array.
		int i = 0;

		status [i].DateSet(life[n]);
		i++;
		status [i].DateSet(speed[n]);
		i++;
		status [i].DateSet(gravity[n]);
	}
}

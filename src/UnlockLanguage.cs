/*
 * Fills the unlock panel for one character: name and ability in Japanese or English by system
 * language, the points needed from the select base, and that character's animation. Start fills it
 * for index 0 and then deactivates the object, so it waits hidden until Switching fills it for
 * another index. TryCharaUnlock plays a push sound and sends TryUnlock with the current index to
 * the target object.
 */
using UnityEngine;

public class UnlockLanguage : MonoBehaviour {

	
	public string[] NameJapanese;
	public string[] NameEnglish;
	public string[] AbilityJapanese;
	public string[] AbilityEnglish;
	public string necpoints;
	string necpoint_sub;
	int[] necpoint_data;
	string[] AnimeDate;
	public int[] UnlockPoint;
	public TextMesh text_name;
	public TextMesh text_ability;
	public TextMesh text_necpoint;
	public tk2dAnimatedSprite image_anime;
	
	string UnlockMessege;
	public GameObject targetObject;
	public SelectBase selectbase;

	private int CharaNo;
	
	// Use this for initialization
	void Start () {
		string lang = Application.systemLanguage.ToString ();
		AnimeDate = selectbase.anime_names;
		necpoint_data = selectbase.NecPoints;

		//初期化
		if(lang == "Japanese"){
			text_name.text = NameJapanese[0];
			text_ability.text = AbilityJapanese[0];
			// The Japanese text uses the inspector's necpoints with no prefix. English overwrites
			// both parts, so Switching shows text such as Need 120 points to the release.
			necpoint_sub=string.Empty;
			text_necpoint.text =necpoint_sub + 0 + necpoints;
		}else{
			text_name.text = NameEnglish[0];
			text_ability.text = AbilityEnglish[0];
			necpoints = " points to the release.";
			necpoint_sub="Need ";
			text_necpoint.text = necpoint_sub + 0 +necpoints;
		}
		
		//チョーク番号でアニメーションを切り替える
		image_anime.Play(AnimeDate[0]);
		
		UnlockMessege="TryUnlock";
		
		
		this.gameObject.SetActive(false);
	}
	
	//メッセージを受けて、切り替え処理を行う。
	public void Switching(int i){
		string lang = Application.systemLanguage.ToString ();	
		
		//テキストの切り替え
		if(lang == "Japanese"){
			text_name.text = NameJapanese[i];
			text_ability.text = AbilityJapanese[i];
			text_necpoint.text =necpoint_sub+ necpoint_data[i]+necpoints;
		}else{
			text_name.text = NameEnglish[i];
			text_ability.text = AbilityEnglish[i];
			text_necpoint.text = necpoint_sub+ necpoint_data[i] +necpoints;
		}
		
		//チョーク番号でアニメーションを切り替える
		image_anime.Play(AnimeDate[i]);
		
		UnlockMessege="TryUnlock";
		
		// Remembered so that TryCharaUnlock sends the index last shown.
		CharaNo=i;
	}
	
	//UnlockボタンがTouchされたときの処理
	public void TryCharaUnlock(){
		selectbase.sound_manager.PlayOneShot (SoundManager.SE_PUSH);
		if(targetObject){
			targetObject.SendMessage(UnlockMessege,CharaNo);
		}
	}
	
}

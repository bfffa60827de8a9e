/*
 * Shows a score-submission panel with an IMGUI name field over the result board. Result opens it
 * with StartSendScore. The send button passes the name, a character tag and the total to the
 * Android activity's CallSendScore, sends the total through a ranking plugin when the plugin is
 * ready, and saves the name. Update then polls the activity and hides the send button once the
 * activity reports that the send is done.
 */
using UnityEngine;

public class SendScore : MonoBehaviour {

	public TextMesh total_score_text;
	public TextMesh send_text;
	public TextMesh cancel_text;
	
	float BaseWindowX = 1136f;
	// 基板横解像度
	float BaseWindowY = 640f;
	// 基板縦解像度
	
	AndroidJavaClass unityPlayer;
	AndroidJavaObject activity;
	
	public Result result;
	
	GUISkin guiSkin;
	Texture2D userIdTexture;
	string inputNameStr;
	Rect inputFormRect;
	
	string language;
	
	bool click_send_flg = false;
	
	public GameObject SendBt;
	
	public SoundManager sound_manager;
	
	string SendCharaData;
	
	private void OnGUI()
	{
		float baseWidth = BaseWindowX;
		float baseHeight = BaseWindowY;
		//GUIのスキンを設定
		GUI.skin = guiSkin;
		GUIStyle guiStyle = GUI.skin.GetStyle("textField");
		// Layout is written for a 1136x640 base, and this matrix scales it to the real screen; at
		// 2272x1280 everything is drawn twice as large.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,
			new Vector3(Screen.width / baseWidth, Screen.height / baseHeight, 1.0f));
		
		GUI.skin.settings.cursorColor = Color.black;
		
		// Every state of the field uses the same texture, so it looks the same whether idle,
		// hovered or focused; the field below accepts at most 8 characters.
		guiStyle.focused.background = userIdTexture;
		guiStyle.active.background = userIdTexture;
		guiStyle.hover.background = userIdTexture;
		guiStyle.normal.background = userIdTexture;
		
		//テキストフィールドを設置
		inputNameStr = GUI.TextField(inputFormRect, inputNameStr, 8);
	}
	
	
	void LoadResources()
	{
		guiSkin = (GUISkin)Resources.Load("GUI Skin/NameGUISkin");
		userIdTexture = (Texture2D)Resources.Load("Texture/text_box");
		// The field is centred in base coordinates; a 400x80 texture would give x 368 and y 280.
		inputFormRect = new Rect(BaseWindowX / 2 - (userIdTexture.width / 2f), 
									BaseWindowY / 2 - (userIdTexture.height / 2f), 
									userIdTexture.width, 
									userIdTexture.height);
		
		// The field starts with the last saved name, or empty when no name has been saved.
		inputNameStr = PlayerPrefs.GetString("SaveName", string.Empty);
	}
	
	// Use this for initialization
	void Start () {
		//calligraFontのエフェクトがよくわからず、手動で0,0,0
		total_score_text.renderer.material.color = new Color(0f,0f,0f,1f);
		send_text.renderer.material.color = new Color(0f,0f,0f,1f);
		cancel_text.renderer.material.color = new Color(0f,0f,0f,1f);
		
		if(Application.platform == RuntimePlatform.Android)
		{
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");	
		}
			
		LoadResources();
		gameObject.SetActive(false);
		language = Application.systemLanguage.ToString();
		
		string chara_number = "" + PlayerPrefs.GetInt("SelectCharacter");
		string zero_padding = "";
		string tmp2 = "";
		// The loop pads the character number to two digits: 7 becomes "07" and 12 is unchanged,
		// while three or more digits get no padding.
		for(int i=0; i < ( 2 - chara_number.Length) ; i++)
		{
			zero_padding += "0";
		}
		
		tmp2 += "000";
		
		// For character 7 the string after the literal prefix is "000_07"; the send calls append
		// this after the player name.
		SendCharaData = "(|w<" + tmp2 +"_"+ zero_padding + chara_number;
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(click_send_flg && SendBt.activeSelf)
		{
			// Polling starts only after a send click and stops once the button is hidden; activity
			// is assigned only on Android in Start.
			if(activity.Call<bool>("GetSendScoreFlg"))
			{
				SendBt.SetActive(false);
			}
		}
	}
	
	public void StartSendScore()
	{
		gameObject.SetActive(true);
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		if(language == "Japanese")
		{	
			total_score_text.text =(int)result.total_float + "点";
		}
		else
		{
			total_score_text.text =(int)result.total_float + "pt";
		}
	}
	
	void ClickSendScoreSendBt()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// An empty name is replaced by a default name that depends on the system language.
		if(inputNameStr == string.Empty)
		{
			if(language == "Japanese")
			{	
				activity.Call("CallSendScore", Define.DEFINE_SERVER_KIND,"(|w<名無し" + SendCharaData, (int)result.total_float);
				
				
				if( NakamapUnity.NakamapIsReady() ){
					// name is this component's GameObject name, passed along with the callback
					// method's name.
					NakamapUnity.NakamapSendRanking( name, "NakamapSendRankingCallback", "id", "ChalkDash", (int)result.total_float, false );
				}

			}
			else
			{
				activity.Call("CallSendScore", Define.DEFINE_SERVER_KIND,"(|w<Nameless" + SendCharaData ,(int)result.total_float);
				
				
				if( NakamapUnity.NakamapIsReady() ){
					NakamapUnity.NakamapSendRanking( name, "NakamapSendRankingCallback", "id", "ChalkDash", (int)result.total_float, false );
				}

			}	
		}
		else
		{
			activity.Call("CallSendScore",Define.DEFINE_SERVER_KIND,"(|w<" + inputNameStr + SendCharaData, (int)result.total_float);
			
			
			if( NakamapUnity.NakamapIsReady() ){
				NakamapUnity.NakamapSendRanking( name, "NakamapSendRankingCallback", "id", "ChalkDash", (int)result.total_float, false );
			}

		}
		
		// The name is saved as typed, so an empty name stays empty and the default name is used
		// again next time.
		PlayerPrefs.SetString("SaveName",inputNameStr);
		// The flag is never cleared, including on cancel, so polling resumes whenever the button
		// is visible.
		click_send_flg = true;
	}
	
	void ClickSendScoreCancelBt()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		gameObject.SetActive(false);
	}
}

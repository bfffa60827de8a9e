/*
 * Runs the title screen: one GameScene object slides horizontally between panels, with SceneState
 * picking the target x from FadePosition, and the navigation handlers set SceneState and play the
 * push sound. Start wires Google Play connection and manager events to status-bar text, starts
 * Android-only plugins, and opens the ranking panel at once when the StartTitle key is 1.
 * ClickGoGameScene either shows the first-play dialog or fades to the CharaSelect scene and
 * reports score, play-count and character achievements.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class TitleBase : MonoBehaviour {
	
	public const int SCENE_TITLE = 0;
	public const int SCENE_RANKING = 1;
	public const int SCENE_WORLD_RANKING = 2;
	public const int SCENE_HELP = 3;
	public const int SCENE_SERIES_APP = 4;

	public Fade fade;
	public GameObject GameScene;
	public GameObject TitleScene;
	public GameObject RankingScene;
	
	public int SceneState;
	bool SceneChangeFlg;

	/// <summary>
	/// Indexed by SceneState, so the SCENE_ constants must stay 0 to 4 in this order. Each offset
	/// is a whole number of FixedUpdate's 14.2 steps from 0: 113.6 is 8 steps, 227.2 is 16.
	/// </summary>
	float[] FadePosition = new float[]{0f,-113.6f,-227.2f,113.6f,227.2f};
	Vector3 GameScenePosition = Vector3.zero;

	private AndroidJavaClass unityPlayer;
	public AndroidJavaObject activity;
	private AndroidJavaObject plugin;
	public WorldRanking world_ranking;

	public SoundManager sound_manager;

	public GameObject FirstDialog;

	bool load_flg;

	public tk2dSprite PlayerSelect;
	public iTweenTitle itween_title;

	// Use this for initialization
	void Start () {

		if( Application.platform == RuntimePlatform.Android ){
			DirectTapPluginAndroid.Starter starter = new DirectTapPluginAndroid.Starter("YOUR_DIRECTTAP_APP_ID");
			starter.Start();

			new DirectTapPluginAndroid.Icon()
			.SetIconPosition("'bottom-right'")
			.SetIconSize(40)
			.SetIconNumber(2)
			.Show();
		}

		// Listeners are registered on every platform; three only set SA_StatusBar text or log, and
		// the achievement and score handlers are empty.
		Singleton<GooglePlayConnection>.instance.addEventListener ("player_connected", OnPlayerConnected);
		Singleton<GooglePlayConnection>.instance.addEventListener ("player_disconnected", OnPlayerDisconnected);
		Singleton<GooglePlayConnection>.instance.addEventListener("connection_result_received", OnConnectionResult);
		
		Singleton<GooglePlayManager>.instance.addEventListener("achievement_updated", OnAchivmentUpdated);
		Singleton<GooglePlayManager>.instance.addEventListener("score_submited", OnScoreSubmited);


		// GameScenePosition starts from the scene's current local position and is written back
		// every fixed step, and only its x is changed here.
		GameScenePosition = GameScene.transform.localPosition;
		if( PlayerPrefs.GetInt("StartTitle",0) == 1 ){
			SceneState = SCENE_RANKING;
			// Setting x straight to the ranking offset skips the slide, so the ranking panel
			// appears at once.
			GameScenePosition.x = FadePosition[SceneState];
			itween_title.StartiTweenRank();
		}
		FirstDialog.SetActive(false);
		// AndroidJavaClass and AndroidJavaObject work only on an Android player, hence the
		// platform check; the current activity is passed to the Java plugin's static activateGF.
		if( Application.platform == RuntimePlatform.Android ){
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			plugin = new AndroidJavaClass("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
			plugin.CallStatic("activateGF", new object[]{activity,false,true,true});

			Singleton<PlayServiceAdmob>.instance.Show();

			ExchangerPluginAndroid.Start("YOUR_EXCHANGER_APP_ID",3,false);
		}

		// Connection is requested on start unless already connected; ClickGoogle repeats the same
		// check as a manual retry.
		if( GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED ) {
		} else {
			SA_StatusBar.text =  "Connecting to Play Service...";
			Singleton<GooglePlayConnection> .instance.connect();
		}

		imobileManager.Instance.ShowiMobileSpotIn();
	}

	void OnPlayerDisconnected() {
		SA_StatusBar.text =  "Player Diconnected";
	} 	

	void OnPlayerConnected() {
		SA_StatusBar.text =  "Player Connected";
	} 

	void OnConnectionResult(CEvent e) {
		GooglePlayConnectionResult result = e.data as GooglePlayConnectionResult;
		SA_StatusBar.text =  "ConnectionResul:  " + result.code.ToString();

		Debug.Log( result.code.ToString() );
	} 

	void OnAchivmentUpdated(CEvent e) {
	} 
	
	void OnScoreSubmited(CEvent e) {
	}

	void FixedUpdate () {
		
		// Moves 14.2 per fixed step toward the target and stops within 0.1 of it: from 0 to the
		// ranking target -113.6 takes 8 steps, and float error over those steps stays well under
		// 0.1. Settling needs the gap to be a whole number of steps; other gaps keep stepping back
		// and forth across the target.
		if( GameScenePosition.x < ( FadePosition[SceneState] - 0.1f ) ){
			GameScenePosition.x += 14.20f;
		} else if( GameScenePosition.x > ( FadePosition[SceneState] + 0.1f ) ){
			GameScenePosition.x -= 14.20f;
		}
		GameScene.transform.localPosition = GameScenePosition;
	}
	
	// The back key is read once a frame: FixedUpdate may run several times in a frame, or not at all.
	void Update () {
		// load_flg is set once the fade to the game starts, so the back key is ignored from then
		// on. On the title panel back opens the plugin's finish screen; on any other panel it
		// returns to the title.
		if( Input.GetKeyUp(KeyCode.Escape) && !load_flg ){
			if( SceneState == SCENE_TITLE ){
				PlayerPrefs.SetInt("StartTitle",0);
				ExchangerPluginAndroid.ShowFinishScreen(false,true);
			} else {
				SceneState = SCENE_TITLE;
				PlayerPrefs.SetInt("StartTitle",0);
			}
		}
	}
	
	void ClickGoGameScene(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		Define.GAME_MODE = Define.DEFINE_NORMAL_MODE;
		// Until FirstPlay is set, the start button only opens FirstDialog; ClickFirstOk and
		// ClickFirstCancel both set it, so the next press starts the game.
		if( PlayerPrefs.GetInt("FirstPlay",0) == 0 ){
			FirstDialog.SetActive(true);
		} else {
			fade.StartFade("CharaSelect",0f);
			load_flg = true;

			if( Application.platform == RuntimePlatform.Android ){
				Singleton<PlayServiceAdmob>.instance.Hide();
			}
			//スコアアチーブ
			int best_score = int.Parse( PlayerPrefs.GetString("RankingScore1","0") );
			Debug.Log( "best_score" + best_score );
			// Thresholds are checked independently, so every one at or below the best score is
			// reported on each start: a best of 12000 reports the 2000, 4000, 7000 and 10000
			// achievements.
			if(best_score >= 2000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_2000");
			}
			if(best_score >= 4000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_4000");
			}
			if(best_score >= 7000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_7000");
			}
			if(best_score >= 10000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_10000");
			}
			if(best_score >= 15000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_15000");
			}
			if(best_score >= 20000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_20000");
			}
			if(best_score >= 30000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_30000");
			}
			if(best_score >= 40000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_40000");
			}
			if(best_score >= 50000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_50000");
			}
			if(best_score >= 60000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_60000");
			}
			if(best_score >= 70000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_70000");
			}
			if(best_score >= 80000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_80000");
			}
			if(best_score >= 90000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_90000");
			}
			if(best_score >= 100000) {
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_score_100000");
			}

			//プレイ回数アチーブ
			int play_count = PlayerPrefs.GetInt("PlayCount",0);
			// Same cumulative pattern: a play count of 35 reports the 5, 10 and 30 achievements.
			if( play_count >= 5 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_play_5");
			}
			if( play_count >= 10 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_play_10");
			}
			if( play_count >= 30 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_play_30");
			}
			if( play_count >= 60 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_play_60");
			}
			if( play_count >= 100 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_play_100");
			}
			if( play_count >= 300 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_play_300");
			}
			if( play_count >= 600 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_play_600");
			}
			if( play_count >= 1000 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_play_1000");
			}
			//モンスターアチーブ
			if( PlayerPrefs.GetInt("Character2Decision",0) == 1 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_monster_vampire");
			}
			if( PlayerPrefs.GetInt("Character3Decision",0) == 1 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_monster_ghost");
			}
			if( PlayerPrefs.GetInt("Character4Decision",0) == 1 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_monster_ninja");
			}
			if( PlayerPrefs.GetInt("Character5Decision",0) == 1 ){
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_monster_wolfman");
			}
			DirectTapPluginAndroid.Icon.Dismiss();
		}
	}

	void ClickGoTitleScene(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		SceneState = SCENE_TITLE;
		PlayerPrefs.SetInt("StartTitle",0);
	}

	void ClickGoHelpScene(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		SceneState = SCENE_HELP;
		PlayerPrefs.SetInt("StartTitle",0);
	}

	void ClickGoRankingScene(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		SceneState = SCENE_RANKING;
		// Unlike the other panel handlers, this one leaves StartTitle unchanged and replays the
		// rank-row tween on each click.
		itween_title.StartiTweenRank();

		imobileManager.Instance.ShowiMobileSpotIn();
	}

	void ClickGoWorldRankingScene(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// Opens the Google Play leaderboard directly; SceneState does not change, so the sliding
		// panel stays where it is.
		Singleton<GooglePlayManager>.instance.showLeaderBoard("leaderboard_best_scores");
	}

	void ClickShare(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		string language = Application.systemLanguage.ToString();
		if( language == "Japanese" ){
			AndroidSocialGate.StartShareIntent("「モンスターダッシュ」","自由に線を書いてモンスターを操作しよう！　market://details?id=jp.co.dravito.lormerio.monster_dash","");
		} else {
			AndroidSocialGate.StartShareIntent("[MonsterDash]","Draw lines freely to control your monster!　market://details?id=jp.co.dravito.lormerio.monster_dash","");
		}
	}

	void ClickFirstOk(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// OK on the first-play dialog sends the player to the help panel instead of the game.
		SceneState = SCENE_HELP;
		PlayerPrefs.SetInt("StartTitle",0);
		FirstDialog.SetActive(false);
		PlayerPrefs.SetInt("FirstPlay",1);
	}

	void ClickFirstCancel(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		FirstDialog.SetActive(false);
		PlayerPrefs.SetInt("FirstPlay",1);
	}
	
	void ClickGameFeat(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// Builds the Java controller and looks up the current activity on each click, then calls
		// its show with that activity.
		AndroidJavaObject plugin = new AndroidJavaObject("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		plugin.Call("show", activity);
	}

	void ClickPlayer(){
		// Flips the static Define.DEFINE_DROID_MODE_FLG and swaps the preview sprite to match; no
		// sound plays and nothing is saved to PlayerPrefs.
		if( Define.DEFINE_DROID_MODE_FLG ){
			Define.DEFINE_DROID_MODE_FLG = false;
			PlayerSelect.spriteId = PlayerSelect.GetSpriteIdByName("player_dash1");
		} else {
			Define.DEFINE_DROID_MODE_FLG = true;
			PlayerSelect.spriteId = PlayerSelect.GetSpriteIdByName("droid_dash1");
		}
	}

	void ClickGoogle(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		if( GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED ) {

		} else {
			SA_StatusBar.text =  "Connecting to Play Service...";
			Singleton<GooglePlayConnection> .instance.connect();
		}
	}


	void ClickAchievement(){
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		Singleton<GooglePlayManager>.instance.showAchivmentsUI();
	}

}

/*
 * Shows the end-of-run score board. StartResult reads the top speed, farthest distance and star
 * score, forms a total from them, records rankings, a leaderboard score and achievements, and arms
 * the count-up. FixedUpdate then counts the speed, distance and star figures up in State order,
 * feeding a running total, and finally counts the points earned at one point per 1000 score, which
 * are saved to "GamePlayPoint". Each button handler first calls FinishDispScore, which snaps every
 * figure to its end value. The action runs only if nothing was still counting, so a click during
 * the count-up just skips the animation.
 */
using UnityEngine;

public class Result : MonoBehaviour {
	
	/// <summary>
	/// FixedUpdate moves through CHALK, DISTANCE, STAR, TOTAL and POINT in that order; POINT hands
	/// back to TOTAL, which then idles because the score sound has already played.
	/// </summary>
	const int STATE_NONE = 0;
	const int STATE_CHALK = 1;
	const int STATE_DISTANCE = 2;
	const int STATE_STAR = 3;
	const int STATE_TOTAL = 4;
	const int STATE_POINT = 5;
	const int STATE_END = 6;
	
	public LineGauge line_gauge;
	public TouchAndMouse touch_and_mouse;
	public Score score;
	
	public Num speed_text;
	public Num distance_text;
	public Num star_text;
	public Num total_text;
	public Num point_text;
	
	/// <summary>
	/// These are the targets: chalk_float is ten times the top speed, and the others are the
	/// distance and the star score as read.
	/// </summary>
	float chalk_float = 0f;
	float distance_float = 0f;
	float star_float = 0f;
	public float total_float = 0f;
	public float point_float = 0f;
	
	//この表示時に表示される値
	float disp_chalk_float = 0f;
	float disp_distance_float = 0f;
	float disp_star_float = 0f;
	float disp_total_float = 0f;
	float disp_point_float = 0f;
	
	//スキップ状態で足されて行く
	float disp_chalk_plus = 0f;
	/// <summary>
	/// Each step is a thirtieth of its target, so distance and star take about 30 fixed steps; the
	/// chalk step is also chalk_float/30 but counts toward chalk_float/10, so it ends in about 3.
	/// </summary>
	float disp_distance_plus = 0f;
	float disp_star_plus = 0f;
	float disp_point_plus = 0f;
	
	float ResultTime = 0f;
	
	public Fade fade;
	
	int State = STATE_NONE;
	
	public SendScore send_score;
	
	string language;
	
	bool sound_flg = false;
	public SoundManager sound_manager;
	public Player player;
	
	public GameObject send_score_bt;
	AndroidJavaClass unityPlayer;
	public AndroidJavaObject activity;
	
	/// <summary>
	/// The balance is read once here, and every save below adds this run's points to this same
	/// base, so saving more than once overwrites rather than stacks.
	/// </summary>
	int PlayPoint;
	
	public GameObject frame;
	public GameObject bt;
	public bool ResultFlg = false;
	
	public int share_score;
	
	public Review review;
	
	// Use this for initialization
	void Start () {
		
		//プラットフォームがAndroidのみ
		if(Application.platform == RuntimePlatform.Android)
		{
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");	
		}
		
		// The send button shows only in normal mode or in a mode value none of these branches
		// knows.
		if(Define.GAME_MODE == Define.DEFINE_NORMAL_MODE)
		{
			send_score_bt.SetActive(true);
		}
		else if(Define.GAME_MODE == Define.DEFINE_EASY_MODE)
		{
			send_score_bt.SetActive(false);
		}
		else if(Define.GAME_MODE == Define.DEFINE_EX_MODE)
		{
			send_score_bt.SetActive(false);
		}
		else
		{
			send_score_bt.SetActive(true);
		}
		
		PlayerPrefs.SetInt("StartTitle",0);
		
		// The board starts inactive, and StartResult reactivates it.
		gameObject.SetActive(false);
		
		language = Application.systemLanguage.ToString();
		PlayPoint = PlayerPrefs.GetInt("GamePlayPoint");
		
	}
	
	public void StartTween()
	{
		iTween.ScaleFrom(gameObject,iTween.Hash("x",0,"y",0,"time",0.5f, "delay",0, "easetype",iTween.EaseType.linear));
		iTween.RotateAdd(gameObject,iTween.Hash("z",360 *2,"y",0,"time",0.5f, "delay",0, "easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(frame, iTween.Hash(
			"y", 0.5f,
			"islocal", true,
			"time", 1f,
			"looptype", iTween.LoopType.pingPong,
			"easetype", iTween.EaseType.easeInOutQuad));
		
		iTween.MoveTo(bt, iTween.Hash(
			"y", -0.2f,
			"islocal", true,
			"time", 2.0f,
			"looptype", iTween.LoopType.pingPong,
			"easetype", iTween.EaseType.easeInOutQuad));
		
	}
	
	void FixedUpdate () {
	
		switch(State)
		{
		case STATE_NONE:
			return;
		case STATE_CHALK:
			// The chalk figure counts toward chalk_float/10, the top speed itself; for example,
			// max_speed 57.3 gives chalk_float 573, steps of 19.1 and a target of 57.3.
			if(disp_chalk_float < (chalk_float/10))
			{
				disp_chalk_float += disp_chalk_plus;
				disp_total_float += disp_chalk_plus;
			}
			else
			{
				disp_chalk_float = chalk_float/10;
				disp_total_float = total_float;
				// The total is built in stages: it held only chalk_float, gains distance here and
				// gains the star score when distance finishes, so disp_total always snaps to the
				// sum of the finished stages.
				total_float += distance_float;
				State = STATE_DISTANCE;
			}
			break;
		case STATE_DISTANCE:
			if(disp_distance_float < distance_float)
			{
				disp_distance_float += disp_distance_plus;
				disp_total_float += disp_distance_plus;
			}
			else
			{
				disp_distance_float = distance_float;
				disp_total_float = total_float;
				
				total_float += star_float;
				State = STATE_STAR;
				
				// total_float already holds chalk, distance and star at this point, so the whole
				// run's points are saved here; a total of 4573 adds 4.
				PlayerPrefs.SetInt("GamePlayPoint",PlayPoint + (int)(total_float/1000));
			}
			break;
		case STATE_STAR:
			if(disp_star_float < star_float)
			{
				disp_star_float += disp_star_plus;
				disp_total_float += disp_star_plus;
			}
			else
			{
				disp_star_float = star_float;
				disp_total_float = total_float;
				State = STATE_TOTAL;
			}
			break;
		case STATE_TOTAL:
			// sound_flg lets the score sound play only once, and afterwards this state does
			// nothing, so the board rests on its final figures.
			if(!sound_flg)
			{
				sound_flg = true;
				sound_manager.PlayOneShot(SoundManager.SE_SCORE);
				State = STATE_POINT;
			}
			break;
		case STATE_POINT:
			if(disp_point_float < (total_float/1000))
			{
				disp_point_float += disp_point_plus;	
			}
			else
			{
				disp_point_float = total_float/1000;
				State = STATE_TOTAL; 
			}
			
			break;
		default:
			
			break;
			
		}
		ResultTime += Time.deltaTime;
		// Casting before dividing makes this integer division: 57.3 becomes 57 and is shown as 5.
		speed_text.num = (int)disp_chalk_float/10; 
		distance_text.num = (int)disp_distance_float/10;
		point_text.num = (int)disp_point_float;
		
		if(language == "Japanese")
		{
			star_text.num = (int)disp_star_float;
			total_text.num = (int)disp_total_float;
		}
		else
		{
			star_text.num = (int)disp_star_float;
			total_text.num = (int)disp_total_float;
		}
	}
	
	public void StartResult()
	{
		gameObject.SetActive(true);
		review.gameObject.SetActive(true);
		review.Pop();
		StartTween();
		ResultFlg = true;
		
		//AdMobのバナーを表示
		PlayServiceAdmob.instance.Show();
		
		// The distance is truncated to a whole number before it becomes a target.
		chalk_float = player.max_speed*10;
		distance_float = (int)touch_and_mouse.player.distance_max;
		star_float = score.score;
		
		total_float = chalk_float;
		
		disp_chalk_plus = chalk_float/30;
		disp_distance_plus = distance_float/30;
		disp_star_plus = star_float/30;
		// The point step is a thirtieth of the final total/1000, so points also count up in about
		// 30 steps.
		disp_point_plus = ((chalk_float + distance_float + star_float)/1000)/30;
		
		// For example, 573 + 1000.5 + 3000 gives a share_point of 4573, because the fractional
		// part is truncated.
		int share_point = (int)(chalk_float + star_float + distance_float);
		// The ex and easy modes record no local ranking, and Start hides their send button too.
		if(Define.GAME_MODE == Define.DEFINE_NORMAL_MODE)
		{
			Ranking.NewRanking(share_point);
			
			// Only a normal-mode score above DEFINE_WHITE_MODE_POP_SCORE sets the "WhiteModePop"
			// flag.
			if(share_point > Define.DEFINE_WHITE_MODE_POP_SCORE)
			{
				PlayerPrefs.SetInt("WhiteModePop",1);
			}
		}
		else if(Define.GAME_MODE == Define.DEFINE_EASY_MODE)
		{
			//何もしない
		}
		else if(Define.GAME_MODE == Define.DEFINE_EX_MODE)
		{
			//何もしない
		}
		else
		{
			Ranking.NewRanking(share_point);
		}
		
		State = STATE_CHALK;
		
		share_score = share_point;
		
		// Googleスコアの送信
		GooglePlayManager.instance.submitScoreById(
			"YOUR_LEADERBOARD_ID",
			share_point);
		
		// The checks are independent, so one score reports every threshold it meets; 12000 reports
		// 2000, 4000, 7000 and 10000, and does so again on every such run.
		if(share_point >= 2000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_2000");
		}
		if(share_point >= 4000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_4000");
		}
		if(share_point >= 7000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_7000");
		}
		if(share_point >= 10000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_10000");
		}
		if(share_point >= 15000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_15000");
		}
		if(share_point >= 20000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_20000");
		}
		if(share_point >= 30000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_30000");
		}
		if(share_point >= 40000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_40000");
		}
		if(share_point >= 50000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_50000");
		}
		if(share_point >= 60000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_60000");
		}
		if(share_point >= 70000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_70000");
		}
		if(share_point >= 80000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_80000");
		}
		if(share_point >= 90000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_90000");
		}
		if(share_point >= 100000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_score_100000");
		}
		
		
		//プレイ回数のカテゴリ
		int playCount = PlayerPrefs.GetInt("PlayCount",0);
		// The count is saved before the checks, so the fifth finished run is the first to report
		// achievement_play_5, and the same cumulative rule as for scores applies.
		playCount++;
		PlayerPrefs.SetInt("PlayCount",playCount);
		
		if(playCount >= 5)
		{
			GooglePlayManager.instance.reportAchievement("achievement_play_5");
		}
		if(playCount >= 10)
		{
			GooglePlayManager.instance.reportAchievement("achievement_play_10");
		}
		if(playCount >= 30)
		{
			GooglePlayManager.instance.reportAchievement("achievement_play_30");
		}
		if(playCount >= 60)
		{
			GooglePlayManager.instance.reportAchievement("achievement_play_60");
		}
		if(playCount >= 100)
		{
			GooglePlayManager.instance.reportAchievement("achievement_play_100");
		}
		if(playCount >= 300)
		{
			GooglePlayManager.instance.reportAchievement("achievement_play_300");
		}
		if(playCount >= 600)
		{
			GooglePlayManager.instance.reportAchievement("achievement_play_600");
		}
		if(playCount >= 1000)
		{
			GooglePlayManager.instance.reportAchievement("achievement_play_1000");
		}
	}
	
	/// <summary>
	/// Returns true only if every figure had already reached its end value. It also recomputes and
	/// saves the total and the points from the snapped figures and sets State to TOTAL, so the
	/// count-up stops.
	/// </summary>
	bool FinishDispScore()
	{
		bool flg = true;
		
		if(disp_chalk_float < (chalk_float/10))
		{
			disp_chalk_float = chalk_float/10;
			flg = false;
		}
		if(disp_distance_float < distance_float)
		{
			disp_distance_float = distance_float;
			flg = false;
		}
		if(disp_star_float < star_float)
		{
			disp_star_float = star_float;
			flg = false;
		}
		// disp_chalk_float holds a tenth of chalk_float, so it is multiplied by 10 to rebuild the
		// same sum that StartResult used.
		total_float = disp_chalk_float *10 + disp_distance_float +disp_star_float;
		
		disp_total_float = total_float;
		
		disp_point_float = (total_float/1000);
		
		// Saving from the PlayPoint base gives the same balance as the count-up's own save, so
		// skipping after that save does not add the points twice.
		PlayerPrefs.SetInt("GamePlayPoint",PlayPoint + (int)(total_float/1000));
		State = STATE_TOTAL;
		
		return flg;
	}
	
	void ClickRetryBt()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// A first click during the count-up only finishes the display, and a second click loads
		// GameScene.
		if(FinishDispScore())
		{
			fade.StartFade("GameScene", 0f);
			
			//AdMobのバナーを非表示
			PlayServiceAdmob.instance.Hide();
		}
	}
	
	void ClickStageBt()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		if(FinishDispScore())
		{
			fade.StartFade("Title", 0f);
			// The stage and title buttons both load Title and differ only in StartTitle, which is
			// 1 here and 0 in ClickTitleBt.
			PlayerPrefs.SetInt("StartTitle",1);
			
			//AdMobのバナーを非表示
			PlayServiceAdmob.instance.Hide();
		}
	}
	
	void ClickTitleBt()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		if(FinishDispScore())
		{
			fade.StartFade("Title", 0f);
			PlayerPrefs.SetInt("StartTitle",0);
			
			//AdMobのバナーを非表示
			PlayServiceAdmob.instance.Hide();
		}
	}
	
	void ClickSelectBt()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		if(FinishDispScore())
		{
			fade.StartFade("CharaSelect", 0f);
			
			//AdMobのバナーを非表示
			PlayServiceAdmob.instance.Hide();
		}
	}
	
	void ClickSendScoreBt()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		if(FinishDispScore())
		{
			send_score.StartSendScore();
		}
	}
	
	void ClickSkipScore()
	{
		// The result is ignored, so a skip only finishes the display.
		FinishDispScore();
	}
	
	void ClickLine()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		string language = Application.systemLanguage.ToString();
		
		if(FinishDispScore())
		{	if(language == "Japanese")
			{	
				// The message is URL-escaped as UTF-8 before it is appended to the share URL, and
				// Japanese systems get the Japanese wording.
				Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL("「" + "モンスターダッシュ" + "」" + share_score + "pt" + "記録！！" + " market://details?id=jp.co.dravito.lormerio.monster_dash",System.Text.Encoding.UTF8));
			}
			else
			{
				Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL("[" + "MonsterDash" + "]" + "Record"+ share_score + "pt" + "！！" + " market://details?id=jp.co.dravito.lormerio.monster_dash",System.Text.Encoding.UTF8));
			}
		}
	}
	
	void ClickTwitter(){
		
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		string language = Application.systemLanguage.ToString();
		
		if(FinishDispScore())
		{
			if(language == "Japanese")
			{	
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("「" + "モンスターダッシュ" + "」" + share_score + "pt" + "記録！！" + " market://details?id=jp.co.dravito.lormerio.monster_dash",System.Text.Encoding.UTF8));
			}
			else
			{
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("[" + "MonsterDash" + "]" + "Record"+ share_score + "pt" + "！！" + " market://details?id=jp.co.dravito.lormerio.monster_dash",System.Text.Encoding.UTF8));
			}
		}
	}
	
	void ClickFaceBook(){
		
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		string language = Application.systemLanguage.ToString();
		
		if(FinishDispScore())
		{
			if(language == "Japanese")
			{
				// The share intent gets a title, a message carrying share_score, and an empty
				// third argument.
				AndroidSocialGate.StartShareIntent("「" + "モンスターダッシュ" + "」",share_score + "pt" + "記録！！" + " market://details?id=jp.co.dravito.lormerio.monster_dash", string.Empty);
			}
			else
			{	
				AndroidSocialGate.StartShareIntent("[" + "MonsterDash" + "]" + "Record",share_score + "pt" + "！！" + " market://details?id=jp.co.dravito.lormerio.monster_dash", string.Empty);			
			}
		}
	}
}

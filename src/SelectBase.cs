/*
 * Runs the character select screen. Start merges any pending "ReviewPoint" into the stored
 * "GamePlayPoint", restores the saved character, caps and shows the points and starts the intro
 * tween. Character buttons either select an unlocked character or open UnlockDialog, and TryUnlock
 * spends NecPoints[i] to unlock one. Unlock state lives in PlayerPrefs as "Character2Decision" to
 * "Character5Decision", with 1 meaning unlocked, and is copied into UnlockFlg only when a button
 * is pressed. move_time blocks game and character clicks for the first second, and load_flg
 * ignores further back-key presses once a scene fade has begun.
 */
using UnityEngine;

public class SelectBase : MonoBehaviour
{
	public Fade fade;
	public SoundManager sound_manager;
	public GameObject[] Charactors;
	private Vector3 SelectPos;
	private int SelectNum;
	/// <summary>
	/// Per-character unlock flag, 1 meaning selectable. Entries 1 to 4 are reloaded from
	/// PlayerPrefs on each button press; entry 0 is never loaded and keeps the value set on the
	/// component.
	/// </summary>
	public int[] UnlockFlg = new int[5];
	
	public GameObject FirstDialog;
	public SelectDisplay selectdisplay;
	
	private bool load_flg;
	
	public GameObject UnlockDialog;
	public UnlockLanguage unlocklanguage;
	
	public GameObject UnlockSuccessDialog;
	public GameObject UnlockFailureDialog;
	
	/// <summary>
	/// Setting its num makes the display redraw on its next FixedUpdate.
	/// </summary>
	public Num Point_Text;
	private int PlayPoint;
	
	public UnlockDisplay[] KeyCharactors;
	
	public int debugpoint;
	public bool debugflg;
	
	//タイトル解禁する時の必要ポイント
	public int[] NecPoints;
	
	public TextMesh stage_text;
	public string[] stagetype;
	private int typecount;
	
	//PointShop選択してる場合、バックは一つ前に戻るだけ

	public GameObject shopscene;
	
	// アニメーション制御
	public tk2dAnimatedSprite image_anime;
	public string[] anime_names;
	public float[] anime_fps;
	public iTweenSelect itween_select;
	
	// ポイントショップの変更
	public GameObject CharaDescription;
	public Movie movie;
	
	public GameObject CharaSelect;
	
	public AudioSource sound_audio;
	
	/// <summary>
	/// While true, the back key goes to point_shop.ClickExitBt instead of leaving the scene;
	/// ClickPointShopBt sets it.
	/// </summary>
	public bool point_shop_flg;
	public PointShop point_shop;
	
	private Color displaycolor = new Color(1, 1, 1, 1);
	private Color hidecolor = new Color(1, 1, 1, 0);
	
	/// <summary>
	/// Seconds left before game and character buttons respond; FixedUpdate counts it down from 1.
	/// </summary>
	private float move_time = 1;
	
	void Start ()
	{
		// 20140825 レビュー用にローカル保存したPointに基づきスコアの反映を行う.
		int reviewPoint = PlayerPrefs.GetInt("ReviewPoint", 0);
		int userPoint = PlayerPrefs.GetInt("GamePlayPoint", 0);
		// Pending points are added once and then zeroed, so a later start does not add them again.
		if (reviewPoint != 0) {
			userPoint += reviewPoint;
			PlayerPrefs.SetInt("GamePlayPoint", userPoint);
			PlayerPrefs.SetInt("ReviewPoint", 0);		
		}

		DirectTapPluginAndroid.Icon.Dismiss();

		if(PlayerPrefs.GetInt("SoundSettings",Define.SOUND_ON) == Define.SOUND_ON)
		{
			sound_audio.Play();
		}
		
		// A missing key reads as 0, the first character.
		SelectNum = PlayerPrefs.GetInt("SelectCharacter");
		
		SelectPos =  Charactors[SelectNum].transform.localPosition;
		selectdisplay.Teleportation(SelectPos.x, SelectPos.y, SelectNum);
		image_anime.Play(anime_names[SelectNum]);
		// The chosen character's renderer is hidden while image_anime plays that character's clip
		// at anime_fps; every other character is shown.
		for(int i=0;i<Charactors.Length;i++)
		{
			if(i == SelectNum)
			{
				image_anime.ClipFps = anime_fps[i];
				Charactors[i].renderer.enabled = false;
			}
			else
			{
				Charactors[i].renderer.enabled = true;
			}
		}
		
		
		UnlockSuccessDialog.SetActive(false);
		UnlockFailureDialog.SetActive(false);
		// Random.Range with int arguments excludes the upper bound, so the stored stage type is 0,
		// 1 or 2.
		PlayerPrefs.SetInt("PlayStageType",Random.Range(0, 3));
		// With debugflg set, the stored points are overwritten by debugpoint before they are read.
		if(debugflg == true)
		{
		    PlayerPrefs.SetInt("GamePlayPoint",debugpoint);
		}
		PlayPoint = PlayerPrefs.GetInt("GamePlayPoint");
		
		// W課金でのハッキング対策
		if( PlayPoint >= 9999999 )
		{
			// The clamped value is saved too, so later reads of GamePlayPoint also see the cap.
			PlayPoint = 9999999;
			PlayerPrefs.SetInt("GamePlayPoint",PlayPoint);
		}
		
		Point_Text.num = PlayPoint;

		// The movie stays hidden until ClickMovie activates it.
		movie.gameObject.SetActive(false);
		
		itween_select.StartiTweenSelect();
		imobileManager.Instance.ShowiMobileSpotIn();
	}
	
	void FixedUpdate ()
	{
		// move_time ends just below zero; click handlers test 0 < move_time, so they respond from
		// then on.
		if(0 < this.move_time)
		{
			this.move_time -= Time.deltaTime;
		}
		
		// Admob非表示
		Singleton<PlayServiceAdmob>.instance.Hide();
	}
	
	// The back key is read once a frame: FixedUpdate may run several times in a frame, or not at all.
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)&&!load_flg)
		{
			// The open shop takes the back key and the select scene stays loaded.
			if(this.point_shop_flg)
			{
				this.point_shop.ClickExitBt();	
			}
			else
			{
				fade.StartFade("Title", 0);
				// Ignores further back presses while the fade runs; ClickGoGameScene and
				// ClickGoTitleScene set it too.
				load_flg = true;
			}
		}
	}
	
	void ClickGoGameScene()
	{
		if(0 < this.move_time)
		{
			return;
		}
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		Define.GAME_MODE = Define.DEFINE_NORMAL_MODE;
		this.itween_select.StartiTweenGame();
		fade.StartFade("GameScene", 1f);
		load_flg = true;
	}
	
	void ClickGoTitleScene()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);

		fade.StartFade("Title", 0);
		PlayerPrefs.SetInt("StartTitle",0);
		load_flg = true;
	}
	
	void ClickUnlockOk()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// Only closes the dialog; no points are spent, which is TryUnlock's job.
		UnlockDialog.SetActive(false);
	}
	
	void ClickUnlockCancel()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		UnlockDialog.SetActive(false);
	}
	
	void ClickUnlockSuccess()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		UnlockSuccessDialog.SetActive(false);
	}
	
	void ClickUnlockFailure()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		UnlockFailureDialog.SetActive(false);
	}
	
	void ClickSelectChara1()
	{
		if(0 < this.move_time)
		{
			return;
		}
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		// Unlike the other four buttons, this one writes SelectCharacter before the unlock check
		// and does not reload its UnlockFlg entry.
		int select=0;
		PlayerPrefs.SetInt("SelectCharacter",select);
		ClickSelectCharaAll(select);
		// ポイントショップの変更
		iTween.MoveFrom(CharaDescription, iTween.Hash("x", 90,"time", 0.3f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.easeOutQuart));

	}
	void ClickSelectChara2()
	{
		if(0 < this.move_time)
		{
			return;
		}
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		int select=1;
		// Reloaded so an unlock made earlier in this scene is seen; a missing key gives 0, which
		// opens UnlockDialog.
		UnlockFlg[select]=PlayerPrefs.GetInt("Character2Decision");
		ClickSelectCharaAll(select);
		// ポイントショップの変更
		iTween.MoveFrom(CharaDescription, iTween.Hash("x", 90,"time", 0.3f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.easeOutQuart));
	}
	void ClickSelectChara3()
	{
		if(0 < this.move_time)
		{
			return;
		}
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		int select=2;
		UnlockFlg[select]=PlayerPrefs.GetInt("Character3Decision");
		ClickSelectCharaAll(select);
		// ポイントショップの変更
		iTween.MoveFrom(CharaDescription, iTween.Hash("x", 90,"time", 0.3f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.easeOutQuart));
	}
	void ClickSelectChara4()
	{
		if(0 < this.move_time)
		{
			return;
		}
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		int select=3;
		UnlockFlg[select]=PlayerPrefs.GetInt("Character4Decision");

		ClickSelectCharaAll(select);
		// ポイントショップの変更
		iTween.MoveFrom(CharaDescription, iTween.Hash("x", 90,"time", 0.3f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.easeOutQuart));
	}
	void ClickSelectChara5()
	{
		if(0 < this.move_time)
		{
			return;
		}
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		int select=4;
		UnlockFlg[select]=PlayerPrefs.GetInt("Character5Decision");
		ClickSelectCharaAll(select);
		// ポイントショップの変更
		iTween.MoveFrom(CharaDescription, iTween.Hash("x", 90,"time", 0.3f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.easeOutQuart));
	}
	
	void ClickSelectCharaAll(int i)
	{
		// Only a flag of exactly 1 selects; any other value opens the unlock dialog with text for
		// character i.
		if(UnlockFlg[i] == 1)
		{
			PlayerPrefs.SetInt("SelectCharacter",i);
			
			// Reading back the value just saved gives SelectNum equal to i.
			SelectNum = PlayerPrefs.GetInt("SelectCharacter");
			
			SelectPos =  Charactors[SelectNum].transform.localPosition;
			
			selectdisplay.Teleportation(SelectPos.x, SelectPos.y, SelectNum);
			image_anime.Play(anime_names[i]);
			
			image_anime.ClipFps = anime_fps[i];
			// As in Start, the chosen character's renderer is hidden and every other one is shown.
			Charactors[i].renderer.enabled = false;
			
			for(int n = 0;n<Charactors.Length;n++)
			{
				if(n == i)
				{
				}
				else
				{
					Charactors[n].renderer.enabled = true;
				}
				
			}
		}
		else
		{
			UnlockDialog.SetActive(true);
			unlocklanguage.Switching(i);
		}
		
	}
	
	void TryUnlock(int i)
	{
		int NecPoint = NecPoints[i];
		UnlockDialog.SetActive(false);
		
		// Points are reread from PlayerPrefs rather than taken from PlayPoint, so values saved
		// since Start count.
		PlayPoint = PlayerPrefs.GetInt("GamePlayPoint");
		

		
		// Equal points are enough. Example: 1000 points and NecPoints[2] of 300 leave 700, saved
		// and shown. The character is unlocked but not selected; the player presses its button
		// again.
		if(PlayPoint >= NecPoint)
		{
			UnlockSuccessDialog.SetActive(true);
			PlayPoint -= NecPoint;
			KeyCharactors[i].KeyHide();
			SuccessCharaUnlock(i);
			PlayerPrefs.SetInt("GamePlayPoint",PlayPoint);
			
			Point_Text.num = PlayPoint;
		}
		else
		{
			UnlockFailureDialog.SetActive(true);
		}
	}
	
	void SuccessCharaUnlock(int i)
	{
		switch(i)
		{
			// Index 0 and any value outside 1 to 4 record nothing; 1 to 4 set the matching
			// CharacterNDecision key and report an achievement through GooglePlayManager.
			default:
				break;
			case(1): 
				PlayerPrefs.SetInt("Character2Decision",1);
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_monster_vampire");		// ヴァンパイアアチーブメント.
				break;
			case(2): 
				PlayerPrefs.SetInt("Character3Decision",1);
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_monster_ghost");		// ゴーストアチーブメント.
				break;
			case(3): 
				PlayerPrefs.SetInt("Character4Decision",1);
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_monster_ninja");		// ニンジャアチーブメント.
				break;
			case(4): 
				PlayerPrefs.SetInt("Character5Decision",1);
				Singleton<GooglePlayManager>.instance.reportAchievement("achievement_monster_wolfman");		// ウルフマンアチーブメント.
				break;
		}
		
	}
		
	void UnlockCharaAll()
	{
		// Only refreshes the point display from PlayerPrefs; no unlock flags change.
		PlayPoint = PlayerPrefs.GetInt("GamePlayPoint");
		Point_Text.num = PlayPoint;
	}
	
	void ClickStageType()
	{
		// Cycles typecount through the stagetype entries and wraps to 0; with three entries it
		// goes 0, 1, 2, 0. typecount starts at 0 whatever stage type Start stored, so the first
		// press picks entry 1.
		if(typecount >= stagetype.Length-1)
		{
			Debug.Log("if" + typecount);
			typecount = 0;
			stage_text.text = stagetype[typecount];
			PlayerPrefs.SetInt("PlayStageType", typecount);
		}
		else if(typecount < stagetype.Length-1)
		{
			Debug.Log("else"+ typecount);
			typecount ++;
			stage_text.text = stagetype[typecount];
			PlayerPrefs.SetInt("PlayStageType", typecount);
		}
	}
	
	void ClickPointShopBt()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		this.shopscene.SetActive(true);
		// Makes Update send the back key to the shop.
		this.point_shop_flg = true;
		
		// ポイントショップの変更
		this.shopscene.transform.localPosition = new Vector3(0f, 0f, -20f);
		// The shop moves to z -20 and the select screen to z 20, while CharaSelect shrinks to 0
		// and the shop grows to 1 over one second.
		this.CharaSelect.transform.localPosition = new Vector3(0f, 0f, 20f);
		iTween.ScaleTo(CharaSelect, iTween.Hash("x", 0,"y", 0,"time", 1f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.easeOutQuart));
		iTween.ScaleTo(shopscene, iTween.Hash("x", 1,"y", 1,"time", 1f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.easeOutQuart));
	}
	
	void ClickDebugBt()
	{
		// Relocks characters 2 to 5, shows their key overlays again and reselects the first
		// character; that selection goes through only if UnlockFlg[0] is 1.
		PlayerPrefs.SetInt("Character2Decision",0);
		PlayerPrefs.SetInt("Character3Decision",0);
		PlayerPrefs.SetInt("Character4Decision",0);
		PlayerPrefs.SetInt("Character5Decision",0);
		PlayerPrefs.SetInt("SelectCharacter",0);
		
		KeyCharactors[1].KeyDisplay();
		KeyCharactors[2].KeyDisplay();
		KeyCharactors[3].KeyDisplay();
		KeyCharactors[4].KeyDisplay();
		
		ClickSelectCharaAll(0);
	}
	
	void ClickMovie()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// Activating the movie object lets its FixedUpdate run the sequence from SCENE_START.
		movie.gameObject.SetActive(true);
	}
}

/*
 * Runs a point shop panel that opens by being scaled up and closes through ClickExitBt, which
 * scales it to zero and brings the character select panel forward. Point packs are bought through
 * the billing helper, and offer-wall points come from Tapjoy. A FixedUpdate timer polls the Tapjoy
 * balance about every half second. The earned-points event, subscribed in Awake and removed in
 * OnDisable, adds each reported amount to the saved "GamePlayPoint" count.
 */
using UnityEngine;

public class PointShop : MonoBehaviour {

	float speed = 0.1f;
	float size;
	bool bigflg = true;
	bool smallflg = false;
	
	public TextMesh test1;
	public TextMesh test2;
	
	public GameObject UADialog;
	
	int getMc = 0;
	public Num Point_Text;
	
	float timer = 0f;
	
	public SelectBase select_base;

	public GameObject shop_scene;
	
	void Start(){
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJNI.AttachCurrentThread();
		}
		
		GameBillingManagerExample.init();
		
		// A zero-time scale to 0 hides the shop at start, and it stays hidden until something
		// scales it up again.
		iTween.ScaleTo(shop_scene,
			iTween.Hash("x",0,"y",0, "islocal", true,
			"time",0f,"delay",0f,"easetype",iTween.EaseType.easeOutQuart));
		
		UADialog.SetActive(false);
		
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJNI.AttachCurrentThread();
			TapjoyPlugin.RequestTapjoyConnect ("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");
			TapjoyPlugin.EnableLogging(true);
		}
				
	}
	
	
	void Awake(){
		// Awake runs before Start, so the handler is attached before the Tapjoy connection is
		// requested; OnDisable removes the same handler, so a disabled shop takes no points
		// events.
		TapjoyPlugin.tapPointsEarned += HandleGetTapPointsSucceeded;
	}
	
	
	void OnDisable () {
		Debug.Log ("C#: Disabling and removing Tapjoy Events");
		TapjoyPlugin.tapPointsEarned -= HandleGetTapPointsSucceeded;
	}
	
	void FixedUpdate()
	{
		// Time.deltaTime inside FixedUpdate is the fixed step, so the timer counts fixed steps and
		// requests the balance roughly once every half second.
		if(timer <= 0.5f)
		{
			timer += Time.deltaTime;	
		}
		else
		{
			TapjoyPlugin.GetTapPoints ();
			timer = 0f;
		}
		
		Point_Text.num = GameDataExample.point;
	}
	
    public void ClickExitBt()
    {
		select_base.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		smallflg = true;
		
		// Pushing the shop to z 20 and the select screen to z -20 puts the select screen in front
		// while the two one-second scale tweens run.
		shop_scene.transform.localPosition = new Vector3(0f,0f,20f);
		select_base.CharaSelect.transform.localPosition = new Vector3(0f,0f,- 20f);
		
		iTween.ScaleTo(select_base.CharaSelect,
			iTween.Hash("x",1,"y",1, "islocal", true,
			"time",1f,"delay",0f,"easetype",iTween.EaseType.easeOutQuart));
		iTween.ScaleTo(shop_scene,
			iTween.Hash("x",0,"y",0, "islocal", true,
			"time",1f,"delay",0f,"easetype",iTween.EaseType.easeOutQuart));
			
		select_base.Point_Text.num = GameDataExample.point;
		select_base.point_shop_flg = false;
    }
	
	void ClickPointBt_1(){
		// Each purchase button does nothing until the billing helper reports that it is
		// initialised.
		if (GameBillingManagerExample.isInited) {
			select_base.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
			GameBillingManagerExample.purchase ("1000pt");
		}
	}
	
	void ClickPointBt_2(){
		if (GameBillingManagerExample.isInited) {
			select_base.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
			GameBillingManagerExample.purchase ("3000pt");
		}
	}
	
	void ClickPointBt_3(){
		if (GameBillingManagerExample.isInited) {
			select_base.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
			GameBillingManagerExample.purchase ("6000pt");
		}
	}
	
	void ClickPointBt_4(){
		if (GameBillingManagerExample.isInited) {
			select_base.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
			GameBillingManagerExample.purchase ("13000pt");
		}
	}
		
	void ClickRewardBt(){
		select_base.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		
		TapjoyPlugin.ShowOffers ();
		TapjoyPlugin.GetTapPoints ();
		
	}
	
	void ClickOkBt(){
		select_base.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		UADialog.SetActive(false);
	}
	
	void ClickUABt()
	{
		select_base.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		UADialog.SetActive(true);
	}
				
	void HandleGetTapPointsSucceeded(int points) 
	{
		test1.text = "getPoints" + points;
		test2.text = "Total TapPoints: " + TapjoyPlugin.QueryTapPoints();
		Debug.Log("C#: HandleGetTapPointsSucceeded: " + points);
		// Each reported amount is added to the stored total, which starts from 0 when the key is
		// missing.
		PlayerPrefs.SetInt("GamePlayPoint",PlayerPrefs.GetInt("GamePlayPoint",0) + points);
	}
}

/*
 * Drives the game scene's player, camera and input. FixedUpdate pushes the landed player forward
 * toward a target speed that grows with distance, then follows it with a camera whose left limit
 * only advances. Update manages the ad and icon, pause via Escape, cannon launches toward the tap,
 * and press, hold and release for chalk drawing. A warp moves the camera along a Bezier over 50
 * steps instead of snapping. Awake randomises the stage type so that other components read it in
 * their Start.
 */
using UnityEngine;
using System.Collections;


public class TouchAndMouse : MonoBehaviour
{
	public float SCROLL_SPEED = 0.3f;
	private const float LINE_THICKNESS = 1.0f;
		
	private const int STATE_NONE = 0;
	private const int STATE_TOUCH = 1;
	public bool SCROLL_FLG;
	
	private float PlayerSpeed;
	
	private int State = STATE_NONE;
	
	private float Oldcamera_x = 0.0f;
	private float Oldcamera_y = 0.0f;
	private float DefaultPlayerSpeed = 82;
	private float DefaultPlayerMaxSpeed = 190;
	private float Limitvalue = 130;
	
	private bool Warpflg = false;
	private float WarpMove = 0;
	private Bezier myBezier;
	public Player player;
	private Rigidbody player_ball_rigidbody;
	public Fade fade;
	public new Camera camera;
	public ChalkLineManager chalk_line_manager;
	
	public Pause pause;
	public Result result;
	
	public AudioSource sound_audio;
	public CannonBt cannon_bt;
	public float CannonPowerSoundTime;
	float t = 0;
	float maxpos_x = 0;
	
	bool direct_flg;
		// Use this for initialization
		void Awake(){
			// All Awake calls run before any Start, so BGSpriteChange reads this value; Range(0,3)
			// yields 0, 1 or 2.
			PlayerPrefs.SetInt("PlayStageType", Random.Range(0,3));//ステージタイプをランダムにする
		}
	
		void Start ()
		{
				DirectTapPluginAndroid.Icon.Dismiss ();
			
				int SPspec = PlayerPrefs.GetInt ("StatusSpeed");
				// Each speed level adds 10 to the base and 20 to the max. Level 3 gives 112 and
				// 250. Level 4 reaches 122 ≥ 120, which adds the bonus for 142 and 420.
				float spPls = 10 * SPspec;
				
				DefaultPlayerSpeed += spPls;
				DefaultPlayerMaxSpeed += spPls * 2;
				if (DefaultPlayerSpeed >= 120) {
						DefaultPlayerSpeed += 20;
						DefaultPlayerMaxSpeed += 150;
				}
				
				
				
				Time.timeScale = 1.0f;
				player_ball_rigidbody = player.GetComponent<Rigidbody> ();
				
				// Starts the camera 12 units left of the player.
				camera.transform.position = new Vector3 (player.transform.position.x - 12, camera.transform.position.y, camera.transform.position.z);
				
				// No setting means sound on.
				if (PlayerPrefs.GetInt ("SoundSettings", Define.SOUND_ON) == Define.SOUND_ON) {
						sound_audio.Play ();
				}
			
				// Both control points are zero; p0 and p3 are overwritten every warp step in
				// SpecialCameraMove.
				myBezier = new Bezier (camera.gameObject.transform.position, 
						                      new Vector2 (0, 0), 
						                      new Vector2 (0, 0),	
						                      camera.gameObject.transform.position);
		}
	
		// FixedUpdate は設定された時間ごとに呼ばれる
		void FixedUpdate ()
		{
				if (SCROLL_FLG == true && player.PlayerState != Player.STATE_RESULT) {
						// No drive before the start, while cannon-held, or during fall return; the
						// camera code below still runs.
						if( player.PlayerState != Player.STATE_START && player.CannonFlg == false && player.fallreturn == false){

							
								if( Player.bigflg ){
										float BigDivNum = 1.8f;
										// Example with base stats and Distance 300: 82 × 1.8 + 20
										// = 167.6, capped at 190 × 1.8 = 342.
										PlayerSpeed = DefaultPlayerSpeed * BigDivNum + player.Distance/15;

										if (PlayerSpeed > DefaultPlayerMaxSpeed*BigDivNum) {
												PlayerSpeed = DefaultPlayerMaxSpeed*BigDivNum;
										}
										// Force applies only below the target speed and only while
										// the foot collider reports landing.
										if (player.GetSpeed () <= PlayerSpeed) {
												float v = PlayerSpeed * 5;
												if (player.foot_cllider.GetLandFlg ()) {
														player.PlayerMove (new Vector3 (v, 0, 0), ForceMode.Force);
												}
										}
								}else{
										PlayerSpeed = DefaultPlayerSpeed + player.Distance/15;
		
										if (PlayerSpeed > DefaultPlayerMaxSpeed) {
												PlayerSpeed = DefaultPlayerMaxSpeed;
										}
										if (player.GetSpeed () <= PlayerSpeed) {
												float v = PlayerSpeed * 5;
												float ang = player.gameObject.transform.eulerAngles.z;
												//中央値から下がるプレイヤーの角度が	
												float xVec = -v + Mathf.Abs (v * 2) * (1 - Mathf.Abs (ang - 180) / 180);
												float yVec = v - Mathf.Abs (xVec);
												
												if (ang > 180) {
														yVec *= -1;
												}
												xVec *= -1;
												if (player.foot_cllider.GetLandFlg ()) {
														player.PlayerMove (new Vector3 (xVec, yVec, 0), ForceMode.Force);
												}
												
										}	
								}
								
								
								
								
						} 
						
						// The left limit trails the farthest x reached by 130, never below 130;
						// for example, a farthest x of 400 gives 270, so the camera never scrolls
						// back past it.
						if( player.gameObject.transform.position.x > maxpos_x ){
								maxpos_x = player.gameObject.transform.position.x;
								   
								Limitvalue = maxpos_x - 130;
								if( Limitvalue < 130 ){
										 Limitvalue = 130;
								}
						}
						// The camera aims 30 units left of and 42 below the player.
						float camera_x = player.transform.position.x - 30;
						float camera_y = player.transform.position.y - 42;
			
						
						if (Warpflg == true) {
								SpecialCameraMove ();

						} else {
								if (camera_x < Limitvalue) {
										camera_x = Limitvalue;
								}
			
								// Camera height stays within 0–100.
								if (camera_y < 0) {
										camera_y = 0;
								} else if (camera_y > 100) {
										camera_y = 100;
								}
								camera.transform.position = new Vector3 (camera_x, camera_y, camera.transform.position.z);
								Oldcamera_x = camera_x;			
						}
				
				}
		}
		
		void Update(){
				// During play it hides the ad every frame; direct_flg limits the icon dismissal to
				// once per showing.
				if (pause.PauseFlg == false && result.ResultFlg == false) {
						Singleton<PlayServiceAdmob>.instance.Hide ();
						if( direct_flg == true ){
							DirectTapPluginAndroid.Icon.Dismiss ();
							direct_flg =false;
						}
				}
			
				// Shows the icon once when the result screen appears.
				if (result.ResultFlg == true && direct_flg == false) {
				
						new DirectTapPluginAndroid.Icon () 
			   			.SetIconPosition ("'bottom-right'")
			   			.SetIconSize(40)
			  			.SetIconNumber (2)
			   			.Show ();
						direct_flg = true;
			
			}
		
				if (Input.GetKeyDown (KeyCode.Escape)) {
						// Escape does nothing while the result object is active; otherwise it
						// toggles the pause, showing the icon before pausing.
						if (result.gameObject.activeSelf == false) { 
								if (pause.PauseFlg) {
										pause.StartPause (false);
								} else {
									
										new DirectTapPluginAndroid.Icon () 
			   .SetIconPosition ("'bottom-right'")
			   .SetIconSize(40)
			  .SetIconNumber (2)
			   .Show ();
										direct_flg = true;
										
										pause.StartPause (true);
								}
								
								
						}
			
				}
		

				// Input is ignored before the start, in the result state and while paused.
				if (player.PlayerState == Player.STATE_START || player.PlayerState == Player.STATE_RESULT) {
						return;
				}
	
				if (pause.PauseFlg) {
						return;
				}
	
				if (player.CannonFlg) {
						if (Input.GetMouseButtonDown (0)) {
								chalk_line_manager.touch_flg = false;
								Vector3 MousePos = Input.mousePosition;		
								Vector3 CameraPos = camera.ScreenToWorldPoint (MousePos);
								// Launch velocity is 2.5 times the world-space vector from the
								// player to the tap; a tap 20 right and 10 up gives (50, 25).
								Vector3 v = CameraPos - player.transform.position;
				
								v *= 2.5f;
								player.rigidbody.useGravity = true;
								player.PlayerMove (v, ForceMode.VelocityChange);
								player.Invincible (3);
								player.MeshRender (true);
								// Clearing CannonFlg makes later taps go to chalk drawing.
								player.CannonFlg = false;
								player.cannon_info.Pop (false);
								player.UseCannon.SetReuseTime ();
								player.linedraw.DrawWait (0.3f);
								player.sound_manager.PlayOneShot (SoundManager.SE_CANNON_SHOT);
						}
				} else {
						if (Input.GetMouseButtonDown (0)) {
								State = STATE_TOUCH;
								chalk_line_manager.MouseButtonDown ();
						}
			
						if (Input.GetMouseButtonUp (0)) {
								State = STATE_NONE;
								chalk_line_manager.MouseButtonUp ();
						}
			
						// While the button is held, InTouch runs every frame; otherwise the
						// gauge's drawing cost is zeroed.
						if (State == STATE_TOUCH) {
								chalk_line_manager.InTouch ();
						} else {
								chalk_line_manager.line_gauge.SetCostPoint (0.0f);	
						}
				}

		}
		
		void ClickEraserBt ()
		{
				//ペン消し
				chalk_line_manager.ChalkAllDelete ();
		}
		
		void ClickRestert ()
		{
				Application.LoadLevel ("GameScene");	
		}
		
		public void SpeedChange ()
		{
				StartCoroutine ("SC");
		}
	
		/// <summary>
		/// Waits one frame, then replaces the status-based speeds with 150 and 500.
		/// </summary>
		private IEnumerator SC ()
		{
				yield return 0;
		
		
				DefaultPlayerSpeed = 150;
				DefaultPlayerMaxSpeed = 500;
				yield break;
		}
		
		/// <summary>
		/// Same toggle as Escape, with the push sound added.
		/// </summary>
		void ClickPauseBt ()
		{
				if (result.gameObject.activeSelf == false) {
						player.sound_manager.PlayOneShot (SoundManager.SE_PUSH);
						if (pause.PauseFlg) {
								pause.StartPause (false);
						} else {
					
								new DirectTapPluginAndroid.Icon () 
			   .SetIconPosition ("'bottom-right'")
			   .SetIconSize(40)
			  .SetIconNumber (2)
			   .Show ();
								direct_flg = true;
								
								pause.StartPause (true);
						}
				}
		}
		
		
		void SpecialCameraMove ()
		{
		
				float x = player.transform.position.x - 30;
				float y = player.transform.position.y - 42;		
		
		
				Vector3 target = new Vector3 (x, y, camera.transform.position.z);
				myBezier.p0 = camera.transform.position;
				myBezier.p3 = target;
		
				// t advances 0.02 per step, so a warp lasts 50 steps. Because p0 is the current
				// camera each step, the camera eases toward the moving target, clamped as in
				// normal follow.
				Vector3 tmpcamera = myBezier.GetPointAtTime (t);
				if (tmpcamera.x < Limitvalue) {
						tmpcamera.x = Limitvalue;
				}
				if (tmpcamera.y < 0.0f) {
						tmpcamera.y = 0;
				} else if (tmpcamera.y > 100.0f) {
						tmpcamera.y = 100;
				}		
				camera.transform.position = tmpcamera;
				
				t += 0.02f;
				if (t >= 1) {
						t = 0;
						Warpflg = false;
				}
				
		}
		
		public void CameraMoveWarp ()
		{
		
				// Only raises the flag; FixedUpdate performs the move, and only while SCROLL_FLG
				// is set and the player is not in the result state.
				Warpflg = true;
		}
}

/*
 * Drives the player each physics step. It measures distance and speed from position changes, feeds
 * the displays, smoke and animation rate, and runs the magnet, invincibility, blink and growth
 * timers. Collisions and triggers handle hazard damage, pickups, falling rocks and cannon entry. A
 * fall below y -10 either returns the player upward or ends the game through Dead. Start reads the
 * chosen character and stored status from PlayerPrefs, sizes the sprite and colliders, and sets
 * gravity that it also passes to FootCollider, whose slope handling tilts the axes Acceleration
 * pushes along.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour {

    //状態.
    public const int STATE_START = 0;
    public const int STATE_NORMAL = 1;
    /// <summary>
    /// In this state distance stops updating and Dead returns at once, so the death sequence runs
    /// only one time.
    /// </summary>
    public const int STATE_RESULT = 2;
	/// <summary>
	/// Seconds a magnet lasts. MagnetTime counts up by Time.deltaTime, and the area switches off
	/// once it passes this value.
	/// </summary>
	private const int MAGNET_TIME = 10;

	private const int STATE_ALPHA_START = 0;
	private const int STATE_ALPHA_END = 1;

	public Num speed_display;

    private tk2dAnimatedSprite image_anime;
    private tk2dSprite image_sprite;
    private float Speed;
    private float Speed_y;

    public GameOverMessage gameover_message;

	private Rigidbody rigidbody;
	private MeshRenderer mesh;
	private SphereCollider sphere_collider;

    public int PlayerState = STATE_NORMAL;

    public Score score;
    public Result result;
    public Smoke smoke;
	public ChalkLineManager chalk_line_manager;

	
	/// <summary>
	/// Position from the previous physics step. Speed and Speed_y are differences from it, so it is
	/// overwritten only after they are computed.
	/// </summary>
	private Vector3 OldPosition = Vector3.zero;

    public Num distance_text;

    float distance;
    public float distance_max;

    public GameObject PlayerObject;

	private bool ForwardFlg = true;
	public DeadAnime dead_anime;

    public GameObject death_effect;

    // 距離
    public float Distance;

    Color color = new Color(1, 1, 1, 1);



	public GameObject player_magnet_area;			// プレイヤーのマグネットエリア.
	private float MagnetTime;							//マグネット効果時間.
	private bool MagnetFlg;								//マグネットフラグ.

    // 無敵.
    private float InvincibleTime;
    private bool InvincibleFlg;
    public ParticleSystem InvincibleEffect;

    public int max_speed;

    public SoundManager sound_manager;

    // 大砲.
    public CannonInfo cannon_info;
    public Cannon UseCannon;
    public bool CannonFlg;

    // キャラクター.
    public int CharaDate;
    private CapsuleCollider CharaCollider;
    private int AbilityNo;
    public bool[] Abilityflg;

    public TouchAndMouse touchandmouse;
    public ChalkLineManager chalklinemanager;
    public LineGauge linegauge;

    private int ColorState;
    private bool Damageflg;
    private int PlayerLife;
    public GameObject[] life_sprite;

    private float FlowSpeed;

    public bool fallreturn;

    public LineDrawController linedraw;

    public MoveStarParticle bigstareffect;
    public MoveStarParticle stareffect;
    public MoveStarParticle starexeffect;
    public GameObject starposition;
    public MoveStarParticle chalkeffect;
    public GameObject chalkposition;

    /// <summary>
    /// Static flags readable elsewhere: bigflg while growth is active, and NoDamageflg while an
    /// invincibility or damage timer runs.
    /// </summary>
    public static bool bigflg;
    public static bool NoDamageflg;

    public bool testflg;

    // 巨大化.
    private Vector3 Defscale;
    private float Defradius;
    private Vector3 Maxscale;
    private float Maxradius;
    private bool Invalidflg;
    private bool hugeflg;
    private float HugeTime;

    public FootCollider foot_collider;

    private bool warpflg;

    public SelectCharacterDisplay chara_datas;
    private string[] chara_sprite;
    private float[] chara_size;
    private float[] chara_pos;
    private Vector2[] chara_radius;

    public FootCollider foot_cllider;

    private bool PressFlg;

    /// <summary>
    /// Turns Speed into FlowSpeed; with the default, a Speed of 40 gives -0.04.
    /// </summary>
    public float FlowNum = -0.001f;

    void Awake()
    {
    }
    

    // 初期化.
    void Start()
    {
        bigflg = false;
        NoDamageflg = false;
        Physics.gravity = new Vector3(0, -80, 0);

        rigidbody = gameObject.GetComponent<Rigidbody>();
		mesh = gameObject.GetComponent<MeshRenderer>();
		sphere_collider = gameObject.GetComponent<SphereCollider>();
        image_anime = gameObject.GetComponent<tk2dAnimatedSprite>();
        image_sprite = gameObject.GetComponent<tk2dSprite>();

        // Indexes every chara_datas array below, so the stored value must be within their lengths;
        // a missing key reads as 0.
        CharaDate = PlayerPrefs.GetInt("SelectCharacter");     
        CharaCollider = gameObject.GetComponent<CapsuleCollider>();
        chara_sprite = chara_datas.chara_anime;
        chara_size = chara_datas.chara_size;
        chara_pos = chara_datas.chara_pos;
        chara_radius = chara_datas.chara_radius;

        image_anime.Play("Chara_1");
        image_anime.Play(chara_sprite[CharaDate]);
        image_anime.scale = new Vector3(chara_size[CharaDate], chara_size[CharaDate], 1);
        sphere_collider.center = new Vector3(0, chara_pos[CharaDate],0);

        sphere_collider.radius = chara_radius[CharaDate].x;
        // The foot collider is offset vertically by chara_footpos divided by 10, so a value of 5
        // puts it 0.5 above the player's position.
        foot_collider.transform.position = new Vector3(transform.position.x, transform.position.y + chara_datas.chara_footpos[CharaDate] / 10, transform.position.z);



        // Default and maximum sizes are captured after the character's scale and radius are
        // applied, so growth is 1.3 times that character's size: a radius of 0.5 gives a maximum
        // of 0.65.
        Defscale = image_anime.scale;
        Defradius = sphere_collider.radius;
        Maxscale = new Vector3(image_anime.scale.x * 1.3f, image_anime.scale.y * 1.3f, image_anime.scale.z);
        Maxradius = Defradius * 1.3f;

        for(int i = 0; i < life_sprite.Length; i++)
        {
            life_sprite[i].SetActive(false);
        }

        player_magnet_area.gameObject.SetActive(false);

        InitInvincible();

          OldPosition = gameObject.transform.position;
        UseCannon = new Cannon();

        // Runs last so the stored gravity level replaces the -80 set above.
        CharaAbilitys(CharaDate);
    }






    void FixedUpdate()
    {
        if( PlayerState != STATE_RESULT){
		// プレイヤーが進んだ距離.
		distance = gameObject.transform.position.x - PlayerObject.transform.position.x;
            // distance is the x gap to PlayerObject, and only a new maximum is kept. The display
            // shows it divided by 10, so a gap of 250 reads 25.
            if (distance_max <= distance)
            {
                distance_max = distance;
            }

            Distance = distance_max / 10;

            distance_text.num = (int)Distance;
        }

        // While warpflg is set, Speed evaluates to 0 and Speed_y keeps its last value.
        if (warpflg)

        {
            Speed = (gameObject.transform.position.x - gameObject.transform.position.x) * 100;
        }

        else
        {
		   // Speed is the x change over one physics step times 100, so a move of 0.4 gives 40. The
		   // sign is kept, so moving backwards never starts the smoke.
		   Speed = (gameObject.transform.position.x - OldPosition.x) * 100;
           Speed_y = (gameObject.transform.position.y - OldPosition.y) * 100;
        }
		// 進んだ方向を記録.
		if (Speed >= 0) {
			ForwardFlg =true;
		} else {
			ForwardFlg =false;
        }

        int speed = (int)Mathf.Abs(Speed);

        if (Speed > 30)
        {
            smoke.StartParticle(true);
        }
        else
        {
            smoke.StartParticle(false);
        }        

        if ( max_speed < Speed ) {
            max_speed = (int)Speed;
        }

        // Integer division: a speed of 40 gives ClipFps 6 and shows 4, and any speed under 10
        // shows 0 at 2 frames per second.
        image_anime.ClipFps = 2 + speed / 10;
        speed_display.num = speed / 10;

        OldPosition = gameObject.transform.position;

        // 場外チェック.
        if (gameObject.transform.position.y < -10)
        {
            // With lives left, the player is lifted 60 in local space, stopped, and handed to
            // AirborneAlert. The flash gives 3 seconds without damage, and the line gauge gains 1.
            if(PlayerLife > 0)
            {
                Vector3 wk_pos = gameObject.transform.localPosition;
                gameObject.transform.localPosition = new Vector3(wk_pos.x, wk_pos.y + 60, wk_pos.z);
                rigidbody.useGravity = false;
                rigidbody.velocity = Vector3.zero;
                rigidbody.angularVelocity = Vector3.zero;
                fallreturn = true;
                StartCoroutine("AirborneAlert");
                DamageFlash(3);
                chalk_line_manager.line_gauge.PlusPoint(1);
                // A return caused by a FallingRock takes no life, and the flag is cleared either
                // way.
                if(!PressFlg)
                {
                    // The icon at index PlayerLife is hidden before the decrement, matching
                    // ViewHP, which shows indices 0 to PlayerLife.
                    life_sprite[PlayerLife].SetActive(false);
                    PlayerLife--;
					sound_manager.PlayOneShot(SoundManager.SE_NEEDLE);
                }
                PressFlg = false;
            }
            else
            {
                    Dead();
                
            }
        }

        if (MagnetFlg)
		{

			// This timer counts up, unlike the invincibility and growth timers, which count down.
			MagnetTime += Time.deltaTime;

			if(MagnetTime > MAGNET_TIME){
				MagnetFlg = false;
				MagnetTime = 0;
				player_magnet_area.gameObject.SetActive(false);
			}


		}

        if (InvincibleFlg)
        {
            InvincibleTime -= Time.deltaTime;

            // When the timer runs out, the static flag, the effect and any blinking are cleared
            // together.
            if(InvincibleTime <= 0)
            {
                NoDamageflg = false;
                InitInvincible();
                DamageStop();
            }
        }

        // This is checked every step regardless of InvincibleFlg, so the effect stops about a
        // second before invincibility itself ends.
        if(InvincibleTime <= 1)
        {
            InvincibleEffect.Stop();
        }

        // testflg grows only the collider, by 10 percent of Maxradius per step until it reaches
        // Maxradius, and leaves the sprite size alone.
        if(testflg)
        {
            if (Maxradius > sphere_collider.radius)
            {
                sphere_collider.radius += Maxradius * 0.1f;

            }
            else
            {
                sphere_collider.radius = Maxradius;

            }
        }

        if (Invalidflg)
        {
            HugeTime -= Time.deltaTime;

            if (HugeTime <= 0)
            {
                ItemContraction();
            }

            // Growth adds 5 percent of the maximum per step and snaps to the maximum once it would
            // pass it. A radius of 0.5 with maximum 0.65 goes 0.5325, 0.565, 0.5975, 0.63, 0.6625,
            // and is then set to 0.65.
            if (Maxradius > sphere_collider.radius)
            {
                float Height = image_anime.scale.y + (Maxscale.y * 0.05f);

                sphere_collider.radius += Maxradius * 0.05f;
                image_anime.scale = new Vector3(Height, Height, 1);
                
            }else
            {
                image_anime.scale = Maxscale;
                sphere_collider.radius = Maxradius;
                // hugeflg is cleared only when full size is reached. The shrink branch runs only
                // while it is clear and sets it again once back at default size.
                hugeflg = false;
            }
        }else
        {
            if (!hugeflg)
            {
                if (Defradius < sphere_collider.radius)
                {
                    float Height = image_anime.scale.y - (Maxscale.y * 0.05f);

                    sphere_collider.radius -= Maxradius * 0.05f;
                    image_anime.scale = new Vector3(Height, Height, 1);

                }else
                {
                    image_anime.scale = Defscale;
                    sphere_collider.radius = Defradius;
                    hugeflg = true;
                }
            }          
        }

        if(CannonFlg)
        {
            // 大砲を使っているなら.
            if (UseCannon != null)
            {
                // 大砲あり.

                // プレイヤーが大砲の胴体に近づく.
                Vector3 wk_pos = gameObject.transform.position;

                // Each step moves the player 0.5 toward the cannon on x and y until it is within
                // 0.3. From x 2.0 with the cannon at 3.0 it goes to 2.5, then 3.0, and stays;
                // since 0.5 is smaller than the 0.6 window, it cannot jump across.
                if (wk_pos.x < UseCannon.transform.position.x - 0.3f)
                {
                    wk_pos.x += 0.5f;
                }
                if (wk_pos.x > UseCannon.transform.position.x + 0.3f)
                {
                    wk_pos.x -= 0.5f;
                }
                if (wk_pos.y < UseCannon.transform.position.y - 0.3f)
                {
                    wk_pos.y += 0.5f;
                }
                if (wk_pos.y > UseCannon.transform.position.y + 0.3f)
                {
                    wk_pos.y -= 0.5f;
                }

                gameObject.transform.position = wk_pos;

            }
        }

     if(Damageflg)
        {
            // Alpha moves 0.4 per step, up until it reaches 1 and then down until it is at most
            // 0.3. Starting from 1, that is about 0.6, then 0.2, then back up.
            switch (ColorState)
            {
                case STATE_ALPHA_START:
                    if (color.a < 1) {
                        color.a += 0.4f;
                    }else{
                        ColorState = STATE_ALPHA_END;
                    }
                    break;
                case STATE_ALPHA_END:
                    if (color.a > 0.3f)
                    {
                        color.a -= 0.4f;
                    }
                    else
                    {
                        ColorState = STATE_ALPHA_START;

                    }
                    break;

            }

            image_anime.color = color;
        }    

        FlowSpeed = Speed * FlowNum;
    }

//落下復帰演出。
    IEnumerator AirborneAlert()
    {
        // Gravity stays off for 0.6 seconds while the stopped player hangs in place, then a
        // velocity change of 30 right and 40 up relaunches it.
        rigidbody.useGravity = false;
        yield return new WaitForSeconds(0.6f);
        rigidbody.useGravity = true;
        fallreturn = false;
        PlayerMove(new Vector3(30, 40, 0), ForceMode.VelocityChange);

    }


    // ゲームスタート.
    public void PlayerStart()
	{
		PlayerState = STATE_NORMAL;

        // Launches with a velocity change of 70 right and 10 up, then starts line drawing.
        PlayerMove(new Vector3(70, 10, 0), ForceMode.VelocityChange);
        linedraw.DrawStart();
	}

	// 動く.
	// speed 速さ.
	// force_mode どうやって移動するか.
	public void PlayerMove(Vector3 speed, ForceMode force_mode)
	{
		rigidbody.AddForce(speed, force_mode);
	}

	//プレイヤーの進んだ方向.
	public bool GetForwardFlg()
	{
		return ForwardFlg;
    }

    // スピード.
    public float GetSpeed()
    {
        return Speed;
    }

	// スピード.
	public float GetSpeed_y()
	{
		return Speed_y;
	}

    // フローのスピード.
    public float GetFlowSpeed()
    {
        return FlowSpeed;
    }

    // 加速.
    public void Acceleration()
	{
		// Both pushes use the local axes, so the boost follows the tilt FootCollider gives the
		// player on a slope.
		PlayerMove(transform.up * 20, ForceMode.VelocityChange);
		PlayerMove(transform.right * 70, ForceMode.VelocityChange);
	}

	// メッシュ、レイヤー等の処理.
	public void MeshRender(bool flg)
	{
		mesh.enabled = flg;

		if (flg) {
			gameObject.layer = LayerMask.NameToLayer("Default");
		} else {
			// A hidden player is moved to the NoHit layer, so its collisions follow that layer's
			// settings instead of Default's.
			gameObject.layer = LayerMask.NameToLayer("NoHit");
		}
	}

    //死んだときの演出.
    public void Dead()
    {
        // This guard makes the sequence run once, even if several hits or the fall check call it.
        if(PlayerState == STATE_RESULT)
        {
            return;
        }
      

        // The effect is spawned before the object is deactivated; deactivating also stops this
        // object's FixedUpdate and coroutines.
        Instantiate(death_effect, gameObject.transform.position, new Quaternion());
        linedraw.DrawStop();

        PlayerState = STATE_RESULT;
        gameover_message.StartMessage();
      
        rigidbody.velocity = Vector3.zero;
        gameObject.SetActive(false);
		player_magnet_area.gameObject.SetActive(false);

        linegauge.GameOver();
        for (int i = 0; i < life_sprite.Length; i++)
        {
            life_sprite[i].SetActive(false);
        }

    }

    public void InitInvincible()
    {
        InvincibleFlg = false;
        InvincibleTime = 0;
        InvincibleEffect.Stop();
    }

    /// <summary>
    /// Unlike DamageFlash, this ends any blinking and plays the effect, except in white mode.
    /// </summary>
    public void Invincible(float time)
    {
        NoDamageflg = true;
        InvincibleFlg = true;
        InvincibleTime = time;
        DamageStop();
        if (!Define.DEFINE_WHITE_MODE_FLG)
        {
            InvincibleEffect.Play();
        }
    }
    public void DamageFlash(float time)
    {
        NoDamageflg = true;
        InvincibleFlg = true;
        // Writing the shared timer replaces whatever invincibility time was left.
        InvincibleTime = time;
        Damageflg = true;
    }

    public void DamageStop()
    {
        Damageflg = false;
        color.a = 1;
        ColorState = STATE_ALPHA_START;
        image_anime.color = color;
    }

    //無敵.
    public void ItemHuge(float time)
    {
        bigflg = true;
        Invalidflg = true;
        HugeTime = time;
        // hugeflg is set so shrinking cannot start until growth finishes.
        hugeflg = true;
    }

    public void ItemContraction()
    {
        bigflg = false;
        Invalidflg = false;
    }

    // 当たり判定.
    void OnCollisionEnter(Collision collision)
    {
		// せん.
        if (collision.gameObject.tag == "Needle" && !InvincibleFlg)
        {
            // With lives left and not huge, the player bounces 40 along local up, blinks through 2
            // seconds of invincibility, and loses the top icon. With no lives it dies, and while
            // huge the hit is ignored.
            if (PlayerLife > 0 && !Invalidflg)
            {
                PlayerMove(transform.up * 40, ForceMode.VelocityChange);
                DamageFlash(2);
                life_sprite[PlayerLife].SetActive(false);
                PlayerLife--;
                sound_manager.PlayOneShot(SoundManager.SE_NEEDLE);

            }else if(!Invalidflg)
            {
                Dead();
            }
        }

        // Handled the same way as Needle.
        if (collision.gameObject.tag == "DamageRock" && !InvincibleFlg)
        {
            if (PlayerLife > 0 && !Invalidflg)
            {
                PlayerMove(transform.up * 40, ForceMode.VelocityChange);
                DamageFlash(2);
                life_sprite[PlayerLife].SetActive(false);
                PlayerLife--;
                sound_manager.PlayOneShot(SoundManager.SE_NEEDLE);

            }
            else if (!Invalidflg)
            {
                Dead();
            }
        }


    }
    void OnCollisionStay(Collision collision)
    {
        // Stay repeats the Enter checks, so resting on a hazard hurts again each time the 2
        // seconds from the previous hit run out.
        if (collision.gameObject.tag == "Needle" && !InvincibleFlg)
        {
            if (PlayerLife > 0 && !Invalidflg)
            {
                PlayerMove(transform.up * 40, ForceMode.VelocityChange);
                DamageFlash(2);
                life_sprite[PlayerLife].SetActive(false);
                PlayerLife--;
                sound_manager.PlayOneShot(SoundManager.SE_NEEDLE);

            }
            else if (!Invalidflg)
            {
                Dead();
            }
        }

        if (collision.gameObject.tag == "DamageRock" && !InvincibleFlg)
        {
            if (PlayerLife > 0 && !Invalidflg)
            {
                PlayerMove(transform.up * 40, ForceMode.VelocityChange);
                DamageFlash(2);
                life_sprite[PlayerLife].SetActive(false);
                PlayerLife--;
                sound_manager.PlayOneShot(SoundManager.SE_NEEDLE);

            }
            else if (!Invalidflg)
            {
                Dead();
            }
        }
    }
        


    void OnTriggerStay(Collider collider)
    {
        // 大砲に入る.
        if (collider.gameObject.tag == "Cannon" && !CannonFlg && UseCannon != null)
        {

            UseCannon = collider.gameObject.GetComponent<Cannon>();

            if (UseCannon.CheckUse())
            {
                UseCannon.UseFlg = true;
                // Zeroing InvincibleTime ends invincibility on the next step. Gravity off and
                // zeroed velocity hold the player while FixedUpdate pulls it to the barrel.
                InvincibleTime = 0;
                CannonFlg = true;

                rigidbody.velocity = Vector3.zero;
                rigidbody.angularVelocity = Vector3.zero;


                rigidbody.useGravity = false;
                MeshRender(false);
                cannon_info.Pop(true);

                sound_manager.PlayOneShot(SoundManager.SE_CANNON_RIDE);

            }
        }
    }

    // 当たり判定のEnterフェーズ.
    void OnTriggerEnter(Collider collider)
    {
        // 大砲に入る.
        if (collider.gameObject.tag == "Cannon")
        {

            UseCannon = collider.gameObject.GetComponent<Cannon>();
            // Line drawing stops on touching any cannon, even one whose CheckUse refuses it.
            linedraw.DrawStop();

            if (UseCannon.CheckUse())
            {
                UseCannon.UseFlg = true;
                InvincibleTime = 0;
                CannonFlg = true;

                rigidbody.velocity = Vector3.zero;
                rigidbody.angularVelocity = Vector3.zero;


                rigidbody.useGravity = false;
                MeshRender(false);
                cannon_info.Pop(true);

                sound_manager.PlayOneShot(SoundManager.SE_CANNON_RIDE);

            }
        }
        // スピードアップ.
        if (collider.gameObject.tag == "SpeedUp")
        {
            Destroy(collider.gameObject);
            Acceleration();
            // This also ends any damage blink.
            Invincible(2); // 無敵時間2秒

            sound_manager.PlayOneShot(SoundManager.SE_SPEEDUP);

        }

        // 星.　star1.
        if (collider.gameObject.tag == "Star")
        {
            Destroy(collider.gameObject);
            // Star scores 10, StarEx 15 and BigStar 100.
            score.AddScore(10);
			sound_manager.PlayOneShot (SoundManager.SE_STAR);
        }

        // 星.
        if (collider.gameObject.tag == "StarEx")
        {
            Destroy(collider.gameObject);
            score.AddScore(15);
            sound_manager.PlayOneShot(SoundManager.SE_STAR);
            
        }

        // 星.
        if (collider.gameObject.tag == "BigStar")
        {
            Destroy(collider.gameObject);
            score.AddScore(100);
			sound_manager.PlayOneShot(SoundManager.SE_STAR_BIG);

        }

        // チョーク
        if (collider.gameObject.tag == "Chalk")
        {
            Destroy(collider.gameObject);
            // Refills 0.3 of the line gauge and spawns an effect parented to chalkposition.
            chalk_line_manager.line_gauge.PlusPoint(0.3f);
            MoveStarParticle wk_star_effect = (MoveStarParticle)Instantiate(chalkeffect, collider.gameObject.transform.position, stareffect.transform.rotation);
            wk_star_effect.StarPosition = chalkposition;
            wk_star_effect.transform.parent = chalkposition.transform;
            
            sound_manager.PlayOneShot(SoundManager.SE_CHALK);
        }

		// 磁石
		if (collider.gameObject.tag == "Magnet")
		{
			Destroy(collider.gameObject);

			// マグネットエリアを見えるように.
			MagnetFlg = true;
			player_magnet_area.gameObject.SetActive(true);
			// Resetting the timer means a second magnet restarts the 10 seconds instead of adding
			// to them.
			MagnetTime = 0f;
			
			sound_manager.PlayOneShot(SoundManager.SE_MAGNET);
		}

        // 巨大化.
        if (collider.gameObject.tag == "HugeItem")
        {
            Destroy(collider.gameObject);
            // 8 seconds of growth; while Invalidflg is set, hazards and falling rocks do no harm.
            ItemHuge(8);
            sound_manager.PlayOneShot(SoundManager.SE_CHALK);

        }

        //落石。
        if (collider.gameObject.tag == "FallingRock")
        {     
            Vector3 wk_pos = gameObject.transform.position;

            // Dropping the player to -15 hands it to the fall check in FixedUpdate, which lifts it
            // back without a life loss because PressFlg is set.
            wk_pos.y = -15;

            if (PlayerLife > 0 && !Invalidflg)
            {
                gameObject.transform.position = wk_pos;
                PressFlg = true;
                
            }
            else if (!Invalidflg)
            {
                Dead();
            }

        }
    }


    void PlayerWarp()
    {
        warpflg = true;
        touchandmouse.CameraMoveWarp();
    }
    void WarpEnd()
    {
        warpflg = false;
        OldPosition = gameObject.transform.position;
    }

    void CharaAbilitys(int character_id)
    {
        // Levels 0 to 5 give lighter gravity as they rise, from -225 to -105. Any other value
        // falls back to -225 and logs.
        int gravity = PlayerPrefs.GetInt("StatusGravity");
        float gravity_count = 0;

        switch (gravity)
        {
            case 0:
                gravity_count = -225f;
                break;
            case 1:
                gravity_count = -205f;
                break;
            case 2:
                gravity_count = -165f;
                break;
            case 3:
                gravity_count = -135f;
                break;
            case 4:
                gravity_count = -120f;
                break;
            case 5:
                gravity_count = -105f;
                break;
            default:
                gravity_count = -225f;
                Debug.Log("Character data is abnormal");
                break;
        }


        PlayerLife = PlayerPrefs.GetInt("StatusLife");
        // The same value sets global gravity and goes to foot_collider, so level 0 gives it
        // DefGravity -225, MaxGravity 225 and TotalGravity 450.
        GravityRelief( gravity_count);
        foot_collider.GetGravity(gravity_count);


        if (PlayerLife > 0)
        {
            ViewHP();
        }
    }
    //速度上昇.
    void SwiftHorse()
    {        
        touchandmouse.SpeedChange();
    }
    //必要インク消費減少.
    void NecessaryLoss()
    {
        linedraw.DecreaseSet(0.0001f);
    }
    //インク回復.
    void AutomaticRecovery()
    {
        linegauge.HealSkill();
    }
    //重力緩和.
    void GravityRelief( float gravity)
    {
       
        Physics.gravity = new Vector3(0, gravity, 0);

    }

    void ViewHP()
    {    
        // Shows PlayerLife plus one icons, so with 2 lives icons 0, 1 and 2 appear, and
        // life_sprite needs at least that many entries.
        for (int i = 0; i <= PlayerLife; i++)
        {
            life_sprite[i].SetActive(true);

        }
    }
}

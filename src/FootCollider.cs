/*
 * Tilts global gravity and the player's rotation to match a touched line, then turns the player
 * back toward 0 degrees once contact ends. Each trigger contact stores the collider as Line and
 * calls Angle, and contact keeps time above zero. When FixedUpdate has counted time down to 0,
 * ResetAngle restores gravity to DefGravity and steps the rotation by rote_speed. GetGravity must
 * run before any contact, because Angle builds gravity from the three values it sets.
 */
using UnityEngine;

public class FootCollider : MonoBehaviour {

    public GameObject Player;
    GameObject Line;
    float time;
    [SerializeField]
    public float rote_speed = 20;
    bool Roteflg = true;
    bool Resetflg = true;
    float DefGravity;
    float TotalGravity;
    float MaxGravity;
    float Gravity_x;
    float Gravity_y;
    bool Changeflg;
    bool LandFlg;

    void Start()
    {
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // A nonzero time holds off resetting. At 0, Resetflg turns on, and ResetAngle clears both
        // flags once the angle reaches 0, so resetting stops until the next contact.
        if (time != 0)
        {
            if(Resetflg)
            {
                Resetflg = false;
            }
            if(!Roteflg)
            {
                Roteflg = true;
            }
                time -= Time.deltaTime;
            if (time < 0)
            {
                time = 0;
            }
        }else if(Roteflg)
        {
            Resetflg = true;
        }

        if(Resetflg)
        {
            ResetAngle();
        }
    }

	// 当たり判定のEnterフェーズ.
	void OnTriggerEnter(Collider collider)
	{
        LandFlg = true;
        if (collider.gameObject.tag == "Line")
        {
            Line = collider.gameObject;
            Angle();
            time = 0.15f;
        }
        else
        {
            Line = collider.gameObject;
            Angle();
            time = 0.15f;
        }
    }
    void OnTriggerStay(Collider collider)
    {
        LandFlg = true;
        if (collider.gameObject.tag == "Line")
        {
            time = 0.12f;
        }
        else
        {
            time = 0.1f;
        }
    }

    // 当たり判定のExitフェーズ.
    void OnTriggerExit(Collider collider)
	{
        LandFlg = false;
	}

    public bool GetLandFlg()
    {
        return LandFlg;
    }

    void Angle()
    {
        Changeflg = true;
        float Lrote = Line.transform.eulerAngles.z; //線の角度を取得
        float PRote = Player.transform.eulerAngles.z;
                // With GetGravity(-225), a line at 30 degrees gives Gravity_y = -225 + 450 × (1 -
                // 150/180) = -150 and Gravity_x = 225 - 150 = 75. A line at 330 gives the same
                // values, with x negated to -75 below.
                Gravity_y = DefGravity + TotalGravity * (1.0f - (Mathf.Abs(Lrote - 180) / 180));      //角度に合わせて重力を計算
                Gravity_x = MaxGravity - Mathf.Abs(Gravity_y);
                if (Lrote > 180)
                {
                    Gravity_x = Gravity_x * -1;
                }

                Physics.gravity = new Vector3(Gravity_x, Gravity_y, 0);          //重力フィールドに計算した重力を代入

                // The player is snapped to the line's angle only when that angle is below its own
                // angle plus 60 degrees.
                if (Lrote < PRote + 60)
                {
                    Player.transform.rotation = Quaternion.Euler(0, 0, Lrote); //プレイヤーの角度を線の角度に合わせる
                }
    }

    void ResetAngle()
    {
        float Rote = Player.transform.eulerAngles.z;
        if (Changeflg)
        {
            Physics.gravity = new Vector3(0, DefGravity, 0); 
            Changeflg = false;
        }
        // Above 180 the angle climbs toward 360, and otherwise it falls toward 0; both end at 0.
        // With rote_speed 20, 350 goes straight to 0, and 30 goes to 10 and then 0.
        if (Rote > 180)
        {
            float ChangeRote = Rote + rote_speed;
            if (ChangeRote > 360)
            {
                ChangeRote = 0;
                Resetflg = false;
                Roteflg = false;
            }
            Player.transform.rotation = Quaternion.Euler(0, 0, ChangeRote); //プレイヤーの角度を徐々に戻す
        }
        else
        {
            float ChangeRote = Rote - rote_speed;
            if (ChangeRote < 0)
            {
                ChangeRote = 0;
                Resetflg = false;
                Roteflg = false;
            }
            Player.transform.rotation = Quaternion.Euler(0, 0, ChangeRote); //プレイヤーの角度を徐々に戻す
        }
    }

    public void GetGravity(float i)
    {
        DefGravity = i;
        MaxGravity = Mathf.Abs(i);
        TotalGravity = Mathf.Abs(i* 2);
    }
}

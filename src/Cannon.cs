/*
 * Moves a cannon along curves from its start position to MovePosition1, and also to MovePosition2
 * unless MovePoint is 1. While UseFlg is set, it also pulses the alpha of the barrel and battery
 * sprites. Start records the base position and builds the first curve. Each FixedUpdate runs the
 * pulse, counts down the reuse and pause timers, then advances t along the current curve. Callers
 * fire only when CheckUse is true and then call SetReuseTime, and SetStopRotateTime freezes travel
 * for a number of seconds.
 */
using UnityEngine;

public class Cannon : MonoBehaviour
{
	// The cannon movement speed
	public float speed = 0.01f;

	private float ReuseTime;
	/// <summary>
	/// Travel goes from base to point 1 and back, then from base to point 2 and back. MovePoint 1
	/// skips the two point 2 legs.
	/// </summary>
	private int State;

	private const int STATE_POS1_GO			= 0;
	private const int STATE_POS1_RETURN		= 1;
	private const int STATE_POS2_GO			= 2;
	private const int STATE_POS2_RETURN		= 3;

	private int StateAlpha;

	private const int STATE_ALPHA_START		= 0;
	private const int STATE_ALPHA_END		= 1;

	public Color color;
	
	private Bezier myBezier;
	/// <summary>
	/// Curve parameter from 0 to 1. At the default speed of 0.01 per fixed step, one leg takes
	/// about 100 steps.
	/// </summary>
	private float t;
	private Vector3 BasePosition; 
	
	public GameObject MovePosition1;
	public GameObject MovePosition2;
	public int MovePoint;
	protected float barrel_rotate;
	protected float stop_rotate_time;
	
	public bool UseFlg;
	
	public tk2dSprite barrel_sprite;
	public tk2dSprite battery_sprite;
	public tk2dSprite Sprite;

	public virtual void Start()
	{
		BasePosition = gameObject.transform.position;
		if(barrel_sprite != null)
		{
			color = barrel_sprite.color;
		}

		if(MovePosition1 == null || MovePosition2 == null)
			return;

		myBezier = new Bezier(
			BasePosition,
			Vector3.zero,
			Vector3.zero,
			MovePosition1.transform.position
			);
	}

	public virtual void FixedUpdate () {
		if(barrel_sprite != null && battery_sprite != null)
		{
			if(UseFlg)
			{
				// Alpha bounces between 1 and 0.5 in steps of 0.03, for example 1, 0.97, 0.94 down
				// to 0.5 or below, and then climbs back up.
				switch(StateAlpha)
				{
				case STATE_ALPHA_START:
					if(color.a < 1)
					{
						color.a += 0.03f;
					}
					else
					{
						StateAlpha = STATE_ALPHA_END;
					}
					break;
				case STATE_ALPHA_END:
					if(color.a > 0.5f)
					{
						color.a -= 0.03f;
					}
					else
					{
						StateAlpha = STATE_ALPHA_START;
					}
					break;
				}
			}
			else
			{
				color.a = 1;
			}

			barrel_sprite.color = color;
			battery_sprite.color = color;
		}
		
		if(ReuseTime > 0)
		{
			ReuseTime -= Time.deltaTime;
		}
		else
		{
			ReuseTime = 0.0f;
		}
		
		if(stop_rotate_time > 0)
		{
			stop_rotate_time -= Time.deltaTime;
		}
		else
		{
			stop_rotate_time = 0.0f;
		}
		
		// Start builds no curve unless both targets are set, so movement has to stop here.
		if(MovePosition1 == null || MovePosition2 == null)
			return;
		
		if(MovePoint == 0)
			return;

		switch(State)
		{
		case STATE_POS1_GO:
			// When a leg ends, t resets and the next curve starts from this leg's end point, so
			// the cannon carries on without a jump.
			if(t >= 1.0f)
			{
				t = 0;
				State = STATE_POS1_RETURN;
				myBezier = new Bezier(
					MovePosition1.transform.position,
					Vector3.zero,
					Vector3.zero,
					BasePosition
					);
			}
			else
			{
				if(stop_rotate_time <= 0)
				{
					t += speed;
				}
			}
			break;

		case STATE_POS1_RETURN:
			if(t >= 1.0f)
			{
				t = 0;
				if(MovePoint == 1)
				{
					State = STATE_POS1_GO;
					myBezier = new Bezier(
						BasePosition,
						Vector3.zero,
						Vector3.zero,
						MovePosition1.transform.position
						);
				}
				else
				{
					State = STATE_POS2_GO;
					myBezier = new Bezier(
						BasePosition,
						Vector3.zero,
						Vector3.zero,
						MovePosition2.transform.position
						);
				}
			}
			else
			{
				if(stop_rotate_time <= 0)
				{
					t += speed;
				}
			}
			break;
		case STATE_POS2_GO:
			if(t >= 1.0f)
			{
				t = 0;
				State = STATE_POS2_RETURN;
				myBezier = new Bezier(
					MovePosition2.transform.position,
					Vector3.zero,
					Vector3.zero,
					BasePosition
					);
			}
			else
			{
				if(stop_rotate_time <= 0)
				{
					t += speed;
				}
			}
			break;
		case STATE_POS2_RETURN:
			if(t >= 1.0f)
			{
				t = 0;
				State = STATE_POS1_GO;
				myBezier = new Bezier(
					BasePosition,
					Vector3.zero,
					Vector3.zero,
					MovePosition1.transform.position
					);
			}
			else
			{
				if(stop_rotate_time <= 0)
				{
					t += speed;
				}
			}
			break;
		}
		
		// This is applied even while paused, so the cannon holds still at the point for the
		// current t.
		Vector3 newPosition = myBezier.GetPointAtTime(t);
		
		transform.position = newPosition;
	}

	public bool CheckUse()
	{
		bool flg = false;
		
		if(ReuseTime <= 0.0f)
		{
			flg = true;
		}
		return flg;
	}

	public void SetReuseTime()
	{
		ReuseTime = 0.8f;
	}

	public float GetBarrelRotate()
	{
		return barrel_rotate;
	}
	public void SetStopRotateTime(float time)
	{
		stop_rotate_time = time;
	}
}

/*
 * Adds a barrel sweep to Cannon, turning the barrel's z angle back and forth between MiniRotate
 * and MaxRotate by RotateSpeed each fixed step, starting from the barrel's own angle.
 */
using UnityEngine;

public class CannonBig : Cannon
{
	public ParticleSystem particle;
	public float MaxRotate;
	public float MiniRotate;
	public float RotateSpeed = 1f;

	private bool rotate_flg = true;

	public override void Start()
	{
		base.Start();

		barrel_rotate = barrel_sprite.gameObject.transform.localEulerAngles.z;
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate();

		// The sweep runs only once the base class has clamped the pause timer to exactly zero.
		if(stop_rotate_time == 0)
		{
			if(rotate_flg)
			{
				if(barrel_rotate < MaxRotate)
				{
					barrel_rotate += RotateSpeed;
				}
				else
				{
					rotate_flg = false;
				}
			}
			else
			{
				if(barrel_rotate > MiniRotate)
				{
					barrel_rotate -= RotateSpeed;
				}
				else
				{
					rotate_flg = true;
				}
			}
		}

		barrel_sprite.gameObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, barrel_rotate);
	}
}

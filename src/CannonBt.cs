/*
 * Charges a power value while this object's collider is held. TouchCheck starts charging when the
 * pointer ray hits the collider, and FixedUpdate then adds 110 per second. ReleaseCheck stops
 * charging and reports whether the pointer is still over the collider.
 */
using UnityEngine;

public class CannonBt : MonoBehaviour
{
	public Camera cameraObject;
	//ゲージ用
	private bool TouchFlg;
	private float Power;
	public TextMesh PowerText;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if(TouchFlg)
		{
			if(Power <= 100)
			{
				Power += Time.deltaTime * 110;
			}
			else
			{
				// Power wraps instead of clamping: at 110 per second it passes 100 after about
				// 0.91 seconds and starts again from 0.
				Power = 0;
			}
		}
	}
	
	private const float RAYCAST_AXIS_DISTANCE = 10000f;
	//タッチしているか
	public bool TouchCheck()
	{
		Ray ray;
		bool isHit = false;
		
		if(null != cameraObject)
		{
			ray = cameraObject.ScreenPointToRay( Input.mousePosition );
		}
		else
		{
			ray = camera.ScreenPointToRay(Input.mousePosition);
		}

		RaycastHit hit;

		if( collider.Raycast(ray, out hit, RAYCAST_AXIS_DISTANCE) )
		{
			isHit = true;

			TouchFlg = true;

			Power = 0;
		}
		return isHit;
	}
	//離しているか
	public bool ReleaseCheck()
	{
		bool isHit = false;
		
		// Every call clears Power, so callers must read GetPower before calling this.
		Power = 0;

		if(!TouchFlg)
			return false;

		TouchFlg = false;

		Ray ray;

		if(null != cameraObject)
		{
			ray = cameraObject.ScreenPointToRay( Input.mousePosition );
		}
		else
		{
			ray = camera.ScreenPointToRay(Input.mousePosition);
		}

		RaycastHit hit;
		
		if( collider.Raycast(ray, out hit, RAYCAST_AXIS_DISTANCE) )
		{
			isHit = true;
		}

		return isHit;
	}

	public float GetPower()
	{
		return Power;
	}

	public bool GetTouchFlg()
	{
		return TouchFlg;
	}
}

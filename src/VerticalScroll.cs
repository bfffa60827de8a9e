/*
 * Scrolls the scroll object vertically by drag, with inertia and a spring back into range. A press
 * that ray-hits hitPlane starts a drag; while it is held, accele follows the pointer's y movement,
 * and each Update adds accele to scrollPosition.y and writes it to scroll's world position,
 * keeping x and z. After release accele decays, or is set to pull the position back when it is
 * below startPositionY or above endPositionY. Drags over 50 pixels send Message_Disable(true) to
 * rootObject, and Message_Disable(false) follows once motion settles.
 */
using UnityEngine;

public class VerticalScroll : MonoBehaviour
{
	private const float RAYCAST_AXIS_DISTANCE = 10000f;

	public Camera cameraObject;
	public float startPositionY;
	public float endPositionY;
	public GameObject startPositionObject;
	public GameObject endPositionObject;
	public GameObject rootObject;
	/// <summary>
	/// Pointer y movement summed over the current drag, in pixels.
	/// </summary>
	private float totalDiff = 0f;
	private bool lockFlg = false;
	
	public GameObject scroll;
	public GameObject hitPlane;
	
	public bool scroll_on = true;
	
	protected Vector3 startPosition;
	protected Vector3 prevPosition;
	protected bool clickDownFlg;
	protected float dragDistance;
	/// <summary>
	/// Vertical press movement under this many pixels counts as a tap for checkOnButton.
	/// </summary>
	public float ON_BUTTON_ENABLE_DRAG_DISTANCE = 10f;
	
	private float accele;
	private Vector3 scrollPosition;
	protected Vector3 justPosition;
	
	// スクロールエリアチェック.
	public bool disable {get;set;}
	private bool overFlg;

	private float initEndPositionY_;
	public float initEndPositionY
	{
		get
		{
			return this.initEndPositionY_;
		}
	}
	
	/**
	 * Awake.
	 */
	public virtual void Awake()
	{
		
	}
	
	/**
	 * Start.
	 */
	public void Start()
	{
		startPosition = new Vector3();
		prevPosition = new Vector3();
		
		scrollPosition = new Vector3();
		scrollPosition = scroll.transform.position;
		accele = 0;
		overFlg = false;

		this.initEndPositionY_ = endPositionY;
	}
	
	/**
	 * Update.
	 */
	public void Update()
	{
		// When the marker objects are assigned, the bounds follow their world y every frame.
		if(null != startPositionObject)
		{
			if(startPositionY != startPositionObject.transform.position.y)
			{
				startPositionY = startPositionObject.transform.position.y;
				
			}
		}
		
		if(null != endPositionObject)
		{
			
			if(endPositionY != endPositionObject.transform.position.y)
			{
				endPositionY = endPositionObject.transform.position.y;
				
			}
		}
		
		// Down, held and up are exclusive branches, so on the press frame only MouseButtonDown
		// runs.
		if(Input.GetMouseButtonDown(0))			// Systemのスワイプが効いた時の対応で 始点が酷すぎるので、MouseButtonにスワイプ計測入れる
		{
			MouseButtonDown();
		}
		else if(Input.GetMouseButton(0))
		{
			MouseButton();
		}
		else if(Input.GetMouseButtonUp(0))
		{
			MouseButtonUp();
		}
		
		// Applied every frame, so motion goes on after release until the decay below brings accele
		// to zero.
		scrollPosition.y += accele;
		
		if(clickDownFlg)		// ClickCheck
		{
			if(startPositionY > scrollPosition.y)		//スクロール範囲より下
			{
				overFlg = true;
				
			}
			else if(endPositionY < scrollPosition.y)	//スクロール範囲より上
			{
				overFlg = true;
				
			}
			else
			{
				overFlg = false;
			}
		}
		else 
		{
			// 速度算出（下に行き過ぎた場合は、戻す）
			if(startPositionY > scrollPosition.y)
			{
				// Spring back at one seventh of the overshoot. Example: 14 units below
				// startPositionY gives accele 2; with a 0.02 s frame, the decay step below then
				// makes it 2 - 2*3*0.02 = 1.88.
				accele = (startPositionY  - scrollPosition.y) / 7;
				overFlg = true;
				
			}
			else if(endPositionY < scrollPosition.y)
			{
				accele = (scrollPosition.y - endPositionY) / -7;
				overFlg = true;
			}
			else
			{
				overFlg = false;
			}
		}	
		
		// 慣性計算.
		
		if(!clickDownFlg)
		{
			// Speeds above 0.5 per frame lose 3*deltaTime of their value each frame; smaller ones
			// stop at once, which also ends any lock.
			if(accele > 0.5f || accele < -0.5f)
			{
				accele = accele + (0 - accele) * 3 * Time.deltaTime;
			}
			else
			{
				// Unlocks the root once motion has settled after a drag that locked it.
				if(lockFlg && null != rootObject)
				{
					rootObject.SendMessage("Message_Disable",false);
					lockFlg = false;
					totalDiff = 0;
				}
				
				accele = 0;
			}
		}
		
		// YPosition確保.
		scrollPosition.x = scroll.transform.position.x;
		scrollPosition.z = scroll.transform.position.z;
		scroll.transform.position = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z);
		
	}
	
	/**
	 * MouseButtonDown.
	 */
	private void MouseButtonDown()
	{
		if(!scroll_on)
		{
			return;	
		}
		
		// スクロールCheck.
		if(this.disable)
		{
			return;
		}
		
		if(null == hitPlane)
		{
			return;
		}
		
		dragDistance = 0f;
		startPosition = prevPosition = Input.mousePosition;
		
		Ray ray;
		
		// cameraObject指定がない場合、camera設定.
		if(null != cameraObject)
		{
			ray = cameraObject.ScreenPointToRay(Input.mousePosition);
		}
		else
		{
			// Uses this component's own camera when cameraObject is not set.
			ray = camera.ScreenPointToRay(Input.mousePosition);
		}
		
		RaycastHit hit;
		
		// Only presses that hit hitPlane's collider within RAYCAST_AXIS_DISTANCE start a drag; any
		// other press leaves clickDownFlg false.
		if(hitPlane.collider.Raycast(ray, out hit, RAYCAST_AXIS_DISTANCE))
		{
			clickDownFlg = true;
			totalDiff = 0;
		}
	}
	
	/**
	 * MouseButton.
	 */
	private void MouseButton()
	{
		if(!scroll_on)
		{
			return;	
		}
		
		// スクロールCheck.
		if(this.disable)
		{
			return;
		}
		
		Vector3 pos = Input.mousePosition;
		
		dragDistance = Mathf.Abs(pos.y - startPosition.y);
		
		if(clickDownFlg)
		{
			dragDistance = Mathf.Abs(pos.y - startPosition.y);
			
			// マウスが下向きに移動した場合yは正、上向きに動くと負になる
			float diff = pos.y - prevPosition.y;
			
			// 慣性
			accele = diff / 7;
			// accele is one seventh of this frame's pointer y change, so scrolling follows the
			// pointer while it is held and keeps that speed on release.
			totalDiff += diff;
			
			if(null != rootObject && !lockFlg)
			{
				// Once the drag has moved more than 50 pixels either way, rootObject is told to
				// disable; lockFlg stops this being sent twice.
				if(50f < totalDiff || -50f > totalDiff)
				{
					rootObject.SendMessage("Message_Disable",true);
					lockFlg = true;
				}
			}
			
			prevPosition = pos;
		}
		
		justPosition = Input.mousePosition;
	}
	
	/**
	 * MouseButtonUp.
	 */
	private void MouseButtonUp()
	{
		clickDownFlg = false;
	}
	
	public void ResetPosition()
	{
		// Zeroes y; x and z are reloaded from scroll in Update, so the next Update puts scroll at
		// world y 0 and stops its motion.
		scrollPosition = new Vector3();
		accele = 0;
	}
	
	private bool checkOnButton()
	{
		if(ON_BUTTON_ENABLE_DRAG_DISTANCE > this.dragDistance)
		{
			return true;
		}
		return false;
	}
	
	//メッセージ送信用メソッド.
	private void Message_Disable(bool _disableFlg)
	{
		// Reached through SendMessage: ends any drag and sets disable, and presses and drags are
		// ignored while it is true.
		this.lockFlg = false;
		this.MouseButtonUp();
		this.disable = _disableFlg;
	}
	
	void Init()
	{
		// Same reset as Start, except that initEndPositionY is kept.
		startPosition = new Vector3();
		prevPosition = new Vector3();
		
		scrollPosition = new Vector3();
		scrollPosition = scroll.transform.position;
		accele = 0;
		overFlg = false;
	}
}

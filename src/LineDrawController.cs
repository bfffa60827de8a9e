/*
 * Turns mouse or touch drags into chains of short line segments. Each physics step moves the
 * pointer into world space on the parent's z plane and advances a state machine: press, draw while
 * held, release, then idle. While drawing, CreateLine spawns a stretched DrawLineObject between
 * the previous and current points and drains the LineGauge by the segment's length. Drawing only
 * happens while drawflg is set, which DrawWait, DrawStart and DrawStop control. A spider sprite
 * follows the pointer and fades in while segments are made and out otherwise.
 */
using UnityEngine;
using System.Collections;
//線を引くクラス
public class LineDrawController : MonoBehaviour
{
	//ステートマシン
	const int STATE_NONE = 0;
	const int STATE_DOWN = 1;
	const int STATE_DRAW = 2;
	const int STATE_UP = 3;
	private int State;
	
	//カメラを入れるところ
	public Camera camera;
	//作った線のオブジェクトを入れるところ
	public GameObject ParentObject;
	//複製する線のオブジェクトを入れるところ
	public DrawLineObject line_object;
	//マウス座標値から算出したカメラ座標を入れる
	private Vector3 MousePosition;
	//一つ前のマウス座標値から算出したカメラ座標を入れる
	private Vector3 OldMousePosition;
	//線を複製する間隔をとるための変数
	private float CreateInterval;
	//スケールを格納する変数
	private float Scale;
	//角度を格納する変数
	private float Angle;
	//線のゲージのスクリプト
	public LineGauge line_gauge;
	//線を引けるかどうかのフラグ変数
	private bool drawflg;
	//ステート書き込みを遅らせる為の変数
	private float drawwait;
	//スパイダーの表示をしているオブジェクトを入れるところ
	public tk2dSprite spider;
	//スパイダーの透明度を保持する変数
	private float alphadata;
	//ラインが存在している場合にスパイダーを表示するかどうかを決めるフラグ
	private bool spiderflg;
	//タッチしている時間を保持する変数
	private float touchtime;
	
	private float DRAW_INTERVAL = 0.001f;
	private float DecreaseValue = 0.001f;
	public bool Decreaseflg=true;
	Color spidercolor = new Color (1,1,1,0);
	
	void Start()
	{
		MousePosition = Vector3.zero;
		OldMousePosition = Vector3.zero;
		CreateInterval = 0;
		Scale = 0.0f;
		Angle = 0.0f;
		spider.color = spidercolor;
		alphadata = spidercolor.a;
	}
	
	void FixedUpdate ()
	{
		Vector3 pt = Input.mousePosition;
		// The z value is then replaced, so segments sit on the same plane as their parent.
		pt = camera.ScreenToWorldPoint(pt);
		pt.z = ParentObject.transform.position.z;
		MousePosition = pt;
		
		if(State == STATE_NONE)
		{
			StateNone();
			//マウスを放した場合にスパイダーを非表示にする処理
			if(spidercolor.a >0.0f)
			{
				// When idle and drawflg is false, this fade and the one below both apply, so alpha
				// drops by 0.1 per step.
				spidercolor.a-=0.05f;	
			}
			else
			{
				spidercolor.a = 0.0f;	
			}
		}
		if (State == STATE_DOWN)
		{
			StateDown();
		}
		if(State == STATE_DRAW)
		{
			StateDraw();
		}
		if(State == STATE_UP)
		{
			StateUp();	
		}
		//スパイダーの表示を制御している処理
		//最初のタッチ時に違う箇所に出ないようにしています
		if(drawflg && spiderflg)
		{
			// The spider moves only after CreateLine has set spiderflg, so the first press does
			// not snap it to a stale spot.
			spider.gameObject.transform.position = new Vector3(pt.x,pt.y,spider.gameObject.transform.position.z);	
		}
		else if(!drawflg)
		{
			if(spidercolor.a >0.0f)
			{
				spidercolor.a-=0.05f;	
			}
			else
			{
				spidercolor.a = 0.0f;	
			}
		}
		
		if(spidercolor.a!=alphadata)
		{
			spider.color = spidercolor;	
			alphadata = spidercolor.a; 
		}
	}
	
	private void StateNone()
	{
		if(Input.GetMouseButton(0))
		{
			State = STATE_DOWN;	
		}
		OldMousePosition = MousePosition;
	}
	
	private void StateDown()
	{
		State = STATE_DRAW;
		CreateInterval = 0.0f;
		OldMousePosition = MousePosition;
		CreateInterval = 0;
	}
	
	private void StateDraw()
	{
		if(Input.GetMouseButton(0))
		{
			//タッチしている時間を制御している
			touchtime += Time.deltaTime;
			if(CreateInterval > 0.0f)
			{
				CreateInterval-=Time.deltaTime;
			}
			else
			{
			//タッチしている時間が少し経ったら線を複製し始める処理
				if(touchtime >0.1 && OldMousePosition != MousePosition)
				{
					// Segments start only after 0.1 s of holding and only when the pointer has
					// moved; with DRAW_INTERVAL at 0.001, nearly every moving step makes a
					// segment.
					CreateInterval = DRAW_INTERVAL;
					CreateLine();
					OldMousePosition = MousePosition;
				}
			}
		}
		else
		{
			State = STATE_UP;
			spiderflg = false;
			touchtime = 0;
		}
		if(Input.GetMouseButtonUp(0))
		{
			State = STATE_UP;	
			spiderflg = false;
			touchtime = 0;
		}
	}
	
	private void StateUp()
	{
		State = STATE_NONE;
		OldMousePosition = MousePosition;
		CreateInterval = 0;
	}
	//線を作成する処理
	private void CreateLine()
	{
		//線を引ける状態か
		if(drawflg)
		{	
			if(line_gauge.Point >0.0f)
			{
				//ここで線の長さを算出している
				Vector3 dis = MousePosition - OldMousePosition;
		
				//ここで線の角度を算出している
				Angle = Vector3.Angle(new Vector3(1,0,0),dis);
				if(dis.y < 0)
				{
					// Vector3.Angle is unsigned (0 to 180), so a downward drag is negated to get a
					// signed z rotation; for example, dis (1,-1) gives -45.
					Angle =-Angle;	
				}
				Quaternion rot;
				rot = Quaternion.Euler(0f,0f,Angle);
				
				spiderflg = true;
				
				//線の長さをスケールとして入れるための処理
				Scale = Mathf.Sqrt((OldMousePosition.x - MousePosition.x)*(OldMousePosition.x - MousePosition.x)
				+(OldMousePosition.y - MousePosition.y)*(OldMousePosition.y - MousePosition.y));
				
				//線オブジェクトの位置を中央に入れるための処理
				Vector3 center = OldMousePosition + dis/2;
				
				if(Decreaseflg)
				{
					// The gauge cost is length × DecreaseValue × 0.7, so a segment of length 10 at
					// the default 0.001 costs 0.007.
					line_gauge.Point-=Scale*DecreaseValue*0.7f;
				}
				
				DrawLineObject newobj =  (DrawLineObject)Instantiate(line_object,center,rot);
				
				// Stretching along x to the segment length and placing the object at the midpoint
				// makes a one-unit-wide prefab span from the old point to the new one.
				newobj.transform.localScale = new Vector3(Scale,1.0f,1.0f);
				newobj.transform.parent = ParentObject.transform;
				
				spider.gameObject.transform.rotation = Quaternion.Euler(0f,0f,Angle);

				//スパイダーを表示し始める処理
				if(spidercolor.a<1.0f)
				{
					spidercolor.a+=0.2f;
				}
				else
				{
					spidercolor.a = 1.0f;	
				}
			}
			else
			{	
				spiderflg = false;
			}
		}
		else
		{
			spiderflg = false;
		}
	}
	
	public void DecreaseSet(float i)
	{
		DecreaseValue = i;
	}
	
	//外部から線を引けるようになるまでの時間を設定する関数
	public void DrawWait(float t)
	{
		//最初は線を引かないようにしておく
		drawflg = false;
		drawwait = t;
		StartCoroutine("wait");
	}
	
	//指定時間待ってから線を引けるようにする関数
	IEnumerator wait()
	{
		yield return new WaitForSeconds(drawwait);
		drawflg = true;
	}
	
	//外部から線をコントロールしたい場合用に開放している
	//ラインを引けないようにする
	public void DrawStop()
	{
		drawflg = false;
	}
	//ラインを引けるようにする
	public void DrawStart()
	{
		drawflg = true;
	}
}

/*
 * Keeps the drawn chalk lines as children of its own object and can send all of them into the fast
 * eraser fade. Its touch and update hooks do nothing.
 */
using UnityEngine;
using System.Collections;

public class ChalkLineManager : MonoBehaviour {

	private const float LINE_THICKNESS = 1f;

	public LineGauge line_gauge;
	public Camera camera;
	public TouchAndMouse touch_and_mouse;
	
	Vector3 CreateModelPos=Vector3.zero;
	public ChalkLine chalk_model;
	private float Scale;
	private float Angle;
	private GameObject touch_pos_object;

	public int DivideNum = 1000;
	private ChalkLine chalk_prototype;

	public bool touch_flg;

	public SoundManager sound_manager;
	
	// Use this for initialization
	void Start () {
		 
	}

	void Update () {
		
	}

	public void MouseButtonDown(){
	}

	public void MouseButtonUp(){
	}
	
	public void InTouch(){

	}

	public void ChalkAllDelete(){
		// Each child's ChalkLine then runs its own faster fade and destroys itself.
		for(int i = 0; i < this.gameObject.transform.GetChildCount(); i ++){
			this.gameObject.transform.GetChild(i).GetComponent<ChalkLine>().EraserDelete();
		}
	}

	public ChalkLine GetChalkPrototype()
	{
		return chalk_prototype;
	}

	public void ValueChange()
	{
		
		// The coroutine is started by its string name, so renaming VC breaks this call without any
		// compile error.
		StartCoroutine ("VC");

	}
	
	IEnumerator VC()
	{

		// DivideNum becomes 2000 one frame after ValueChange is called, not at once.
		yield return 0;
		
		DivideNum = 2000;



	}
}

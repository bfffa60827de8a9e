/*
 * Plays a short intro sequence as a timed state machine driven by FixedUpdate. SCENE_START hides
 * the five panels and calls ChangeMovie1. Each ChangeMovieN shows panel N, starts iTween "From"
 * animations on its child elements, sets SceneState and zeroes StateTime. The state then adds
 * Time.deltaTime to StateTime until its hold time passes and the next ChangeMovie runs; after
 * panel 5 it rests at SCENE_END. ClickSkip works from any state: it shrinks and spins the object,
 * and MovieDestroy later deactivates it and rewinds to SCENE_START so the next activation replays
 * from the start.
 */
using UnityEngine;

public class Movie : MonoBehaviour 
{
	// SceneProcess

	private const int SCENE_START    = 0;
	private const int SCENE_MOVIE_1  = 1;
	private const int SCENE_MOVIE_2  = 2;
	private const int SCENE_MOVIE_3  = 3;
	private const int SCENE_MOVIE_4  = 4;
	private const int SCENE_MOVIE_5  = 5;
	private const int SCENE_END      = 6;
	private const int SCENE_DESTROY  = 7;

	/// <summary>
	/// Current step. Its default of 0 is SCENE_START, and MovieDestroy sets it back to that value,
	/// so each activation replays the whole sequence.
	/// </summary>
	private int SceneState;

	/// <summary>
	/// Seconds spent in the current step, summed from Time.deltaTime, which is the fixed timestep
	/// inside FixedUpdate; every ChangeMovie and ClickSkip resets it to 0.
	/// </summary>
	private float StateTime;

	/// <summary>
	/// Panel roots, one per step, shown by ChangeMovie1 to ChangeMovie5 and hidden together by
	/// Start, SCENE_START and MovieDestroy.
	/// </summary>
	public GameObject Movie1;
	public GameObject Movie2;
	public GameObject Movie3;
	public GameObject Movie4;
	public GameObject Movie5;

	/// <summary>
	/// Child elements animated inside the panels; MovieN_k belongs to panel N.
	/// </summary>
	public GameObject Movie1_0;
	public GameObject Movie2_0;
	public GameObject Movie2_1;
	public GameObject Movie3_0;
	public GameObject Movie3_1;
	public GameObject Movie4_0;
	public GameObject Movie4_1;
	public GameObject Movie4_2;
	public GameObject Movie4_3;
	public GameObject Movie5_0;
	public GameObject Movie5_1;
	public GameObject Movie5_2;
	public GameObject Movie5_3;

	public GameObject Frame;

	/// <summary>
	/// Optional; ClickSkip sets its StartFlg only when it is assigned.
	/// </summary>
	public StartSignal start_signal;

	// Use this for initialization
	void Start () {
		Movie1.SetActive(false);
		Movie2.SetActive(false);
		Movie3.SetActive(false);
		Movie4.SetActive(false);
		Movie5.SetActive(false);
	}
	
	void FixedUpdate ()
	{
		switch( SceneState ) 
		{
			case SCENE_START:
				// Scale 1 over zero seconds restores full size at once, so an object shrunk to 0
				// by ClickSkip is visible again before the panels reappear.
				iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1,"y", 1, "time", 0, "delay", 0,"easetype", iTween.EaseType.linear));
				Movie1.SetActive(false);
				Movie2.SetActive(false);
				Movie3.SetActive(false);
				Movie4.SetActive(false);
				Movie5.SetActive(false);
				// ChangeMovie1 moves the state on, so this case runs for a single step.
				ChangeMovie1();
				break;

			case SCENE_MOVIE_1:
				// Hold times per panel are 1.2, 1.2, 1.3, 1.5 and 1.2 seconds. The test comes
				// before the add, so the change happens on the step after StateTime passes the
				// limit; with 0.02 s steps, 1.2 s is about 60 steps.
				if(StateTime > 1.2f)
				{
					ChangeMovie2();
				}
				else
				{
					StateTime += Time.deltaTime;
				}

				break;

			case SCENE_MOVIE_2:
				if(StateTime > 1.2f)
				{
					ChangeMovie3();
				}
				else
				{
					StateTime += Time.deltaTime;
				}
				break;

			case SCENE_MOVIE_3:
				if(StateTime > 1.3f)
				{
					ChangeMovie4();
				}
				else
				{
					StateTime += Time.deltaTime;
				}
				break;

			case SCENE_MOVIE_4:
				if(StateTime > 1.5f)
				{
					ChangeMovie5();
				}
				else
				{
					StateTime += Time.deltaTime;
				}
				break;

			case SCENE_MOVIE_5:
				if(StateTime > 1.2f)
				{
					// Nothing follows panel 5, so the last panel stays on screen until ClickSkip.
					SceneState = SCENE_END;
				}
				else
				{
					StateTime += Time.deltaTime;
				}
				break;

		// Idle; only ClickSkip leaves this state.
		case SCENE_END:
				
				break;

			case SCENE_DESTROY:
			// A one-second wait outlasts the 0.5 s shrink and spin started by ClickSkip, so that
			// animation finishes before the object is deactivated.
			if(StateTime > 1)
			{
				MovieDestroy();
			}
			else
			{
				StateTime += Time.deltaTime;
			}
				break;
		}
	}

	// ムービー変更
	void ChangeMovie1()
	{
		Movie1.SetActive(true);
		// MoveFrom with islocal starts the element at local x -70 and slides it to its placed
		// position in 0.7 s.
		iTween.MoveFrom(Movie1_0, iTween.Hash("x", -70,"time", 0.7f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.linear));

		//次のシーンへ
		SceneState = SCENE_MOVIE_1;
		StateTime = 0;
	}

	void ChangeMovie2()
	{
		Movie2.SetActive(true);
		iTween.MoveFrom(Movie2_0, iTween.Hash("y", 40,"time", 0.5f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.linear));
		// ColorFrom with alpha 0 fades the element in from transparent; its 0.5 s delay starts it
		// as the 0.5 s slide of Movie2_0 ends.
		iTween.ColorFrom(Movie2_1, iTween.Hash("color", new Color(1,1,1,0),"time", 0.4f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.easeInOutQuart));

		//次のシーンへ
		SceneState = SCENE_MOVIE_2;
		StateTime = 0;
	}

	void ChangeMovie3()
	{
		Movie3.SetActive(true);
		iTween.MoveFrom(Movie3_0, iTween.Hash("x", 70,"time", 0.5f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.linear));
		iTween.MoveFrom(Movie3_1, iTween.Hash("x", -4,"y", -3, "time", 0.8f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.easeInOutQuart));
		iTween.ColorFrom(Movie3_1, iTween.Hash("color", new Color(1,1,1,0),"time", 0.8f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.easeInOutQuart));
		// The three tweens on Movie3_1 share time, delay and easing, so it slides, fades in and
		// turns a full 360 degrees at once, after Movie3_0 has arrived.
		iTween.RotateAdd(Movie3_1, iTween.Hash("z", -360, "time", 0.8f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.easeInOutQuart));

		//次のシーンへ
		SceneState = SCENE_MOVIE_3;
		StateTime = 0;
	}

	void ChangeMovie4()
	{
		Movie4.SetActive(true);
		// Starts at 6 times scale and shrinks to its set size while fading in.
		iTween.ScaleFrom(Movie4_0, iTween.Hash("x", 6,"y", 6, "time", 0.5f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.linear));
		iTween.ColorFrom(Movie4_0, iTween.Hash("color", new Color(1,1,1,0),"time", 0.8f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.easeInOutQuart));
		iTween.MoveFrom(Movie4_1, iTween.Hash("y", -3, "time", 0.2f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.linear));
		iTween.ColorFrom(Movie4_1, iTween.Hash("color", new Color(1,1,1,0),"time", 0.4f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.easeInOutQuart));

		iTween.ColorFrom(Movie4_2, iTween.Hash("color", new Color(1,1,1,0),"time", 0.4f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.easeInOutQuart));
		iTween.ColorFrom(Movie4_3, iTween.Hash("color", new Color(1,1,1,0),"time", 0.4f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.easeInOutQuart));
		
		//次のシーンへ
		SceneState = SCENE_MOVIE_4;
		StateTime = 0;
	}

	void ChangeMovie5()
	{
		Movie5.SetActive(true);
		iTween.MoveFrom(Movie5_0, iTween.Hash("x", 70, "time", 0.5f, "islocal", true, "delay", 0f,"easetype", iTween.EaseType.linear));
		iTween.MoveFrom(Movie5_1, iTween.Hash("x", -40, "time", 0.3f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.linear));
		iTween.ColorFrom(Movie5_1, iTween.Hash("color", new Color(1,1,1,0),"time", 0.3f, "islocal", true, "delay", 0.5f,"easetype", iTween.EaseType.easeInOutQuart));
		iTween.MoveFrom(Movie5_2, iTween.Hash("x", -5, "time", 0.8f, "islocal", true, "delay", 1f,"easetype", iTween.EaseType.linear));
		iTween.ColorFrom(Movie5_2, iTween.Hash("color", new Color(1,1,1,0),"time", 0.8f, "islocal", true, "delay", 1f,"easetype", iTween.EaseType.easeInOutQuart));
		// Delays of 0, 0.5, 1 and 1.2 s stagger the four elements; the last two end at 1.8 s,
		// after the state has reached SCENE_END, which leaves the panel up.
		iTween.ColorFrom(Movie5_3, iTween.Hash("color", new Color(1,1,1,0),"time", 0.6f, "islocal", true, "delay", 1.2f,"easetype", iTween.EaseType.easeInOutQuart));

		//次のシーンへ
		SceneState = SCENE_MOVIE_5;
		StateTime = 0;
	}

	/** Sceneへ戻る*/
	void ClickSkip()
	{
		// Callable from any state: StateTime restarts for SCENE_DESTROY's one-second wait and any
		// running panel timer is dropped.
		StateTime = 0;
		if(start_signal != null)
		{
			start_signal.StartFlg = true;
		}
		SceneState = SCENE_DESTROY;
		// Shrinks to zero while adding two full turns on z, both over 0.5 s.
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0,"y", 0, "time", 0.5f, "delay", 0,"easetype", iTween.EaseType.linear));
		iTween.RotateAdd(this.gameObject, iTween.Hash("z", 720, "y", 0, "time", 0.5f, "delay", 0,"easetype", iTween.EaseType.linear)); 
	}

	void MovieDestroy()
	{
		Movie1.SetActive(false);
		Movie2.SetActive(false);
		Movie3.SetActive(false);
		Movie4.SetActive(false);
		Movie5.SetActive(false);
		// Deactivating stops FixedUpdate, so resetting SceneState below is what lets a later
		// SetActive(true) replay from SCENE_START.
		this.gameObject.SetActive(false);

		SceneState = SCENE_START;
	}
}

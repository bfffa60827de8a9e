/*
 * Runs the game-over sequence once StartMessage has been called. Each physics step it plays the
 * sound once, slides the message left, and after a delay starts the result screen. Each flag makes
 * its one-off action happen only once.
 */
using UnityEngine;

public class GameOverMessage : MonoBehaviour
{
	private Vector3 Position;
	private int Life;
	private bool StartFlg;
	public Result result;
	private bool result_flg;
	private bool sound_flg;
	public SoundManager sound_manager;
		// Use this for initialization
		void Start ()
		{
				Position = gameObject.transform.position;
				Life = 0;
		}
	
		void FixedUpdate ()
		{
	
				if (StartFlg) {
						if (sound_flg == false) {
								sound_flg = true;
								sound_manager.PlayOneShot (SoundManager.SE_GAMEOVER);
						}
						// Life climbs to 130 over 130 steps, so StartResult runs on the 131st step
						// after the sequence starts.
						if (Life < 130) {
								Life++;
						} else {
								if (result_flg == false) {
										result.StartResult ();
										result_flg = true;
								}
						}
		
						// Sliding stops once x is -1000 or below, so the message can overshoot by
						// up to 2.8.
						if (Position.x > -1000.0f) {
								Position.x -= 2.8f;
						}
						gameObject.transform.position = Position;
				}
		
		}
	
	
		public void StartMessage ()
		{
				if (StartFlg == false) {
						StartFlg = true;
						// Re-reads the position so the slide starts from wherever the object is
						// when called.
						Position = gameObject.transform.position;
				}
		}
}

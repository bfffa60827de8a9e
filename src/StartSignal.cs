/*
 * Runs the start countdown once StartFlg is set. Over 3 seconds of physics time it swaps the
 * sprite to count2, count1 and count0 and starts the player at zero. It then fades and enlarges
 * the sprite until it destroys itself.
 */
using UnityEngine;

public class StartSignal : MonoBehaviour
{
	public tk2dSprite sprite;
	public Player player;
	public SoundManager sound_manager;
	public bool StartFlg;
	private float time = 3.0f;
	/// <summary>
	/// Records which number is showing so each swap happens once during the countdown.
	/// </summary>
	private int state = 3;
	private float Alpha = 1.0f;
	private float Scale = 1.0f;
		// Use this for initialization
		void Start ()
		{
		
		}
	
		void FixedUpdate ()
		{
				if (StartFlg == false) {
						return;
				}
				if (time > 0) {
						time -= Time.deltaTime;
				}
		
				if (time <= 2 && state != 2) {
						sprite.spriteId = sprite.GetSpriteIdByName ("count2");
						state = 2;
			
			
				}
		
				if (time <= 1 && state != 1) {
						sprite.spriteId = sprite.GetSpriteIdByName ("count1");
						state = 1;
		
				}
		
				// Only starts the player if it is still at the start.
				if (time <= 0 && state != 0) {
						sprite.spriteId = sprite.GetSpriteIdByName ("count0");
						state = 0;
						// PlayerStart is called only while the player is still in the start state.
						if (player.PlayerState == Player.STATE_START) {
								player.PlayerStart ();
						}
			
				}
		
				if (state == 0) {
						if (Alpha >= 0) {
								Alpha -= 0.05f;
								Scale += 0.05f;
								sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, Alpha);
								gameObject.transform.localScale = new Vector3 (Scale, Scale, 1);
								// With state at -1, the next step re-runs all three swaps and ends
								// on count0 with state 0 again. The fade therefore advances once
								// per step, and Alpha falls below 0 after about 20 steps, which
								// triggers Destroy.
								state = -1;
						} else {
								Destroy (gameObject);
				
						}
			
				}
		}
}

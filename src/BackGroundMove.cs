/*
 * Drives a background tile along by the player's flow speed each physics step when ComMove is set,
 * and wraps it three tile widths forward or back like the other layers. The flow movement happens
 * only while the player moves forward and the camera has left x 130.
 */
using UnityEngine;

public class BackGroundMove : MonoBehaviour
{
	public GameObject camera_object;
	public Player player;
	public bool ComMove;//対象物と同じ速度で動かすか
	public int DivNum;
	private const float Size_X = 113.6f;
		// Use this for initialization
		void Start ()
		{
		
		}
	
		void FixedUpdate ()
		{
				float distance = 0;
				float travel = 0;
	
				if (player.PlayerState == Player.STATE_RESULT) {
						return;
				}

				if (player.GetForwardFlg ()) {
						distance = camera_object.transform.position.x - gameObject.transform.position.x;
				
						if (ComMove == true) {
								// The camera in TouchAndMouse is clamped to a limit of at least
								// 130, so this exact check holds the tile still while the camera
								// is pinned at its starting limit.
								if (camera_object.transform.position.x != 130.0f) {
										travel = player.GetFlowSpeed ();
										// A positive DivNum multiplies the step; for example, flow
										// 0.5 with DivNum 2 moves the tile 1 unit. A value of zero
										// or below leaves the flow speed as it is.
										if (DivNum > 0) {
												travel = travel * DivNum;
										}
					
										gameObject.transform.position = new Vector3 (gameObject.transform.position.x + travel, gameObject.transform.position.y, gameObject.transform.position.z);
								}
						}
				
						// Wrap check uses distance measured before the travel step above, so the jump
						// reflects the previous position.
						if (distance > Size_X / 2) {
								gameObject.transform.position = new Vector3 (gameObject.transform.position.x + Size_X * 3, gameObject.transform.position.y, gameObject.transform.position.z);		
						}
				} else {
						distance = gameObject.transform.position.x - camera_object.transform.position.x;
						if (distance > Size_X + Size_X / 2) {
								gameObject.transform.position = new Vector3 (gameObject.transform.position.x - Size_X * 3, gameObject.transform.position.y, gameObject.transform.position.z);		
						}
				}
		
		}
}

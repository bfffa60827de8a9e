/*
 * Moves one background tile of a three-tile strip so it scrolls with the camera. Each physics step
 * it first wraps the tile three tile widths forward or back once the camera has passed or fallen
 * behind it. Then it shifts the tile by the camera's x movement since the last step, divided by
 * Decele. CriteriaPosition carries the previous step's camera position and is seeded in Start.
 */
using UnityEngine;

public class BGMultipleScroll : MonoBehaviour
{
	public GameObject camera_object;
	public Player player;
	private Vector3 CriteriaPosition;//基準となる位置
	/// <summary>
	/// Width of one tile; wrapping by three widths keeps three tiles cycling in a loop.
	/// </summary>
	private const float Size_X = 113.6f;
	public float Decele = 2f;//どのくらい減速するか
	public bool Scroll = true;
		// Use this for initialization
		void Start ()
		{
				CriteriaPosition = camera_object.transform.position;
		}
	
		void FixedUpdate ()
		{
				Vector3 TMPcamera = camera_object.transform.position;
				// Decele must be non-zero, since zero divides to infinity. Example: the camera
				// moves 4 units with Decele 2, so the tile shifts 2 units the same way and appears
				// to trail the foreground at half speed.
				float CameraMove_x = (TMPcamera.x - CriteriaPosition.x) / Decele;
				float distance = 0;
	
				// The result state freezes the loop entirely, and CriteriaPosition is not refreshed, so
				// the first step after leaving it sees the whole accumulated camera delta.
				if (player.PlayerState == Player.STATE_RESULT) {
						return;
				}

				if (player.GetForwardFlg ()) {
						distance = camera_object.transform.position.x - gameObject.transform.position.x;
						// Moving forward, once the camera is more than half a tile (56.8) past the
						// tile, the tile jumps 340.8 ahead of its current spot.
						if (distance > Size_X / 2) {
								gameObject.transform.position = new Vector3 (gameObject.transform.position.x + Size_X * 3, gameObject.transform.position.y, gameObject.transform.position.z);		
						}
				} else {
						distance = gameObject.transform.position.x - camera_object.transform.position.x;
						// Moving backward, once the tile is more than 1.5 widths (170.4) ahead of
						// the camera, it jumps 340.8 back.
						if (distance > Size_X + Size_X / 2) {
								gameObject.transform.position = new Vector3 (gameObject.transform.position.x - Size_X * 3, gameObject.transform.position.y, gameObject.transform.position.z);		
								
						}
				}
		
				// The parallax shift applies only while the camera x is beyond 130 and Scroll is
				// set.
				if (TMPcamera.x > 130.0f && Scroll == true) {
						//カメラが移動した分だけ逆方向に移動（ほぼカメラとシンクロする）
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x + CameraMove_x, gameObject.transform.position.y, gameObject.transform.position.z);
				}
				
				// Becomes the baseline for the next step's camera delta.
				CriteriaPosition = camera_object.transform.position;	
				
		}
}

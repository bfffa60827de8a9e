/*
 * Scrolls a top background layer every frame against the camera's movement, using the camera delta
 * since the last frame divided by Decele. It only wraps forward, and by a random distance, so
 * copies reappear scattered ahead rather than evenly spaced.
 */
using UnityEngine;

public class BGMultipleScrollTop : MonoBehaviour
{
	public GameObject camera_object;
	public Player player;
	private Vector3 CriteriaPosition;//基準となる位置
	private const float Size_X = 113.6f;
	public float Decele = 2f;//どのくらい減速するか
	public bool Scroll = true;

		// Use this for initialization
		void Start ()
		{
				CriteriaPosition = camera_object.transform.position;
		}
	
		// Update is called once per frame
		void Update ()
		{
				Vector3 TMPcamera = camera_object.transform.position;
				float CameraMove_x = (TMPcamera.x - CriteriaPosition.x) / Decele;
				float distance = 0;
	
				// Same freeze as the other layers while the player is in the result state.
				if (player.PlayerState == Player.STATE_RESULT) {
						return;
				}

				if (player.GetForwardFlg ()) {
						distance = camera_object.transform.position.x - gameObject.transform.position.x;
						if (distance > Size_X / 2) {
								
								// Random.value lies in 0–1, so Rnd lies in 0–6 and the jump spans
								// 3 to 9 tile widths; for example, Rnd 2 gives 5 × 113.6 = 568.
								float Rnd = Random.value * 6;
	
								gameObject.transform.position = new Vector3 (gameObject.transform.position.x + Size_X * (3 + Rnd), gameObject.transform.position.y, gameObject.transform.position.z);		
								Debug.Log ("SetForwardPos " + gameObject.transform.position.x + (Size_X * (5 + Rnd)));
						}
				}
		
				if (TMPcamera.x > 130.0f && Scroll == true) {
						//カメラが移動した分だけ逆方向に移動（ほぼカメラとシンクロする）
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x - CameraMove_x, gameObject.transform.position.y, gameObject.transform.position.z);
				}
				
				CriteriaPosition = camera_object.transform.position;	
				
		}
}

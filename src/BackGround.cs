/*
 * Picks the tile's material once from the game mode, then wraps the tile every frame so that three
 * tiles cycle endlessly behind the camera. When moving forward, a tile the camera has passed by
 * more than half a width jumps three widths ahead. When moving backward, a tile more than 1.5
 * widths ahead of the camera jumps three widths back. Nothing wraps while results are shown.
 */
using UnityEngine;

public class BackGround : MonoBehaviour
{
	public GameObject camera_object;
	public Player player;
	public Material normal_material;
	public Material ex_material;
	public Material white_material;
	MeshRenderer mesh_renderer;
	private const float Size_X = 113.6f;
	// Use this for initialization
	void Start ()
	{
			mesh_renderer = GetComponent<MeshRenderer> ();
			// The normal and easy modes share the normal material, the ex mode gets ex, and any other
			// mode or white mode gets white.
			if (Define.DEFINE_WHITE_MODE_FLG == false) {
					if (Define.GAME_MODE == Define.DEFINE_NORMAL_MODE) {
							mesh_renderer.material = normal_material;
					} else if (Define.GAME_MODE == Define.DEFINE_EASY_MODE) {
							mesh_renderer.material = normal_material;
					} else if (Define.GAME_MODE == Define.DEFINE_EX_MODE) {
							mesh_renderer.material = ex_material;
					} else {
							mesh_renderer.material = white_material;
					}
			} else {
					mesh_renderer.material = white_material;
			}
	}
	
	// Update is called once per frame
	void Update ()
	{
			float distance = 0;
	
			if (player.PlayerState == Player.STATE_RESULT) {
					return;
			}
				
				if (player.GetForwardFlg ()) {
						distance = camera_object.transform.position.x - gameObject.transform.position.x;
						// Example: tile at 0, camera at 60; 60 > 56.8, so the tile moves to 340.8,
						// beyond the other two tiles.
						if (distance > Size_X / 2) {
								gameObject.transform.position = new Vector3 (gameObject.transform.position.x + Size_X * 3, gameObject.transform.position.y, gameObject.transform.position.z);		
						}
				} else {
						distance = gameObject.transform.position.x - camera_object.transform.position.x;
						// Example: tile at 200, camera at 20; 180 > 170.4, so the tile moves to
						// -140.8.
						if (distance > Size_X + Size_X / 2) {
								gameObject.transform.position = new Vector3 (gameObject.transform.position.x - Size_X * 3, gameObject.transform.position.y, gameObject.transform.position.z);		
						}
				}
		}
}

using UnityEngine;

/// <summary>
/// Per-character data set in the scene. Every array but chara_sprite is indexed by the selected
/// character; chara_sprite is indexed by the ranking's stored value, where 0 means no character.
/// </summary>
public class SelectCharacterDisplay : MonoBehaviour {

	public string[] chara_anime;		// アニメーションのクリップ名
	public float[] chara_size;			// スプライトの大きさ
	public float[] chara_pos;			// 当たり判定の中心の高さ
	public Vector2[] chara_radius;		// 当たり判定の半径 (x)
	public float[] chara_footpos;		// 足元の高さ (10倍)
	public string[] chara_sprite;		// ランキングのスプライト名 (0 はキャラなし)
}

using UnityEngine;

/// <summary>
/// Floating score: rises 0.1 per physics step, holds for life_time, then fades and destroys itself.
/// </summary>
public class PopScore : MonoBehaviour {


	public Num score_text;					// 数字オブジェクト.

	/// <summary>
	/// The color is never applied to score_text, so the fade only sets how long the object lives
	/// after life_time.
	/// </summary>
	private Color color;						// カラー.
	private Vector3 position;					// 位置.
	private float life_time = 0.2f;				// 生きる時間.


	// Use this for initialization
	void Start () {

		position = transform.localPosition;

	}

	// Update is called once per frame
	void FixedUpdate () {

		// 生きる時間を減らす.
		if (life_time > 0) {
			// Time.deltaTime inside FixedUpdate returns the fixed step, so 0.2 seconds is about
			// ten steps at 50 Hz.
			life_time -= Time.deltaTime;

		} 
		else {
			// 薄く表示する.
			if (color.a > 0) {
				color.a -= 0.1f;

			} else {
				Destroy(gameObject);

			}
		}

		// 上に移動させる.
		position.y += 0.1f;
		transform.localPosition = position;
	}

	// ポップ.
	public void Pop(int score)
	{
		// スコア.
		score_text.num = score;
	}
}

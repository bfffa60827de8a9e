using UnityEngine;
using System.Collections;

// エフェクト削除.
public class EffectDelete : MonoBehaviour {

	/// <summary>
	/// Seconds to wait before the object destroys itself; zero waits one frame.
	/// </summary>
	public float Delay;			// 表示する時間.

	// 初期化.
	void Start () {
		// コルーチン開始する.
		StartCoroutine ("End");

	}

	// コルーチン.
	IEnumerator End()
	{
		// Delay秒待つ
		yield return new WaitForSeconds (Delay);

		// プレハブ削除.
		Destroy(gameObject);
	}
}

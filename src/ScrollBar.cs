/*
 * Places PointSprite on a vertical gauge by how far TargetObj's local y lies between StartObj and
 * EndObj, both read once in Start. Ratio is that fraction and the sprite's local y becomes Scroll
 * times it, with x and z kept; Update redoes this only when the target's y has changed.
 */
using UnityEngine;

public class ScrollBar : MonoBehaviour
{
	/*
	 * 始点と終点の座標
	 * 目標点の座標
	 */

	// 始点オブジェクト
	public GameObject StartObj;
	// 終点オブジェクト
	public GameObject EndObj;
	// 目標地点オブジェクト
	public GameObject TargetObj;

	// 開始座標
	private Vector3 StartPos;
	// 終了座標
	private Vector3 EndPos;

	// 全移動量
	private float TargetPos;		//計算した全移動量

	public float Scroll;
	private float Max;
	private float Min;

	// 全移動量
	private float TotalMove;
	// ポイント１移動量
	private float ScrollPos;

	// 比率
	private float Ratio;

	// placeSprite
	public GameObject PointSprite;

	// 座標保持用
	private Vector3 SpritePos;

	public Camera cameraObject;

	void Start () 
	{
		Max = Scroll;
		Min = 0;

		SpritePos = PointSprite.transform.localPosition;	// 開始座標を移動体の座標にする

		// 始点と終点の座標を取得
		StartPos = StartObj.transform.localPosition;
		EndPos = EndObj.transform.localPosition;

		// 全移動量を取得
		TotalMove = EndPos.y - StartPos.y;

		// 目標座標を設定
		TargetPos = TargetObj.transform.localPosition.y - StartPos.y; 

		// 比率
		Ratio = TargetPos / TotalMove;

		// 現在地座標計算
		float New = Scroll * Ratio;

		// Max holds Scroll and Min 0, so for a negative Scroll this keeps New between Scroll and
		// 0. Example: start y 0, end y -100, target y -50 and Scroll -200 give Ratio 0.5 and New
		// -100.
		if(New < Max)
		{
			New = Max;
		}
		else if(New > Min)
		{
			New = Min;
		}

		// Vector3で入れ替え
		PointSprite.transform.localPosition = new Vector3(
			SpritePos.x,			// xは固定
			New,					// 計算した座標
			SpritePos.z);			// zは固定
	}

	void Update()
	{
		// 更新されていた場合処理
		float NewPos = TargetObj.transform.localPosition.y - StartPos.y; 

		if(NewPos != TargetPos)
		{
			TargetPos = NewPos;

			// 比率を再計算
			Ratio = TargetPos / TotalMove;

			// 現在地座標計算
			float New = Scroll * Ratio;

			if(New < Max)
			{
				New = Max;
			}
			else if(New > Min)
			{
				New = Min;
			}

			PointSprite.transform.localPosition = new Vector3(
				SpritePos.x,			// xは固定
				New,					// 計算した座標
				SpritePos.z);			// zは固定
		}

	}
}

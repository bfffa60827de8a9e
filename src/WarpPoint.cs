/*
 * Animates a pair of warp ends that spin in opposite directions every fixed step. After
 * Teleportation is called, the entry shrinks and the exit grows by Speed each step until one of
 * them finishes. At that point both snap to their final scale, the entry collider is destroyed and
 * the animation stops.
 */
using UnityEngine;

public class WarpPoint : MonoBehaviour {

	public GameObject inObj;			//ワープする側のオブジェクト
	public GameObject exitObj;			//ワープアウトする側のオブジェクト
	public GameObject inCollider;		//侵入する側のオブジェクトのCollider
	private float inSize;
	private float exitSize;
	private Vector3 Warppos;
	private bool moveflg;
	private float Speed = 0.2f;

	//オブジェクトの初期処理は
	//侵入する側の大きさを動的に取得
	//出口側は大きさ0から開いていく
	void Start ()
	{
		inSize = inObj.transform.localScale.x;
		exitSize = 0;
		exitObj.transform.localScale = new Vector3(exitSize, exitSize, 1);
	}

	void Update ()
	{
	
	}

	void FixedUpdate()
	{

		exitObj.transform.Rotate(0, 0, -2);
		if(inObj != null)
		{
			inObj.transform.Rotate(0, 0, 2);
			if(moveflg)
			{
				inSize -= Speed;
				exitSize += Speed;
				inObj.transform.localScale = new Vector3(inSize, inSize, 1);
				exitObj.transform.localScale = new Vector3(exitSize, exitSize, 1);

				// With Speed at 0.2, the exit reaches 1 after about five steps. Whether the entry
				// empties first depends on its starting scale.
				if(inSize <= 0 || exitSize >= 1)
				{
					inObj.transform.localScale = new Vector3(0,0,1);
					exitObj.transform.localScale = new Vector3(1,1,1);
					Destroy(inCollider);
					moveflg = false;
				}
			}
		}
	}

	//プレイヤーがワープポイントに侵入すると、侵入する側が回転しながら小さくなり
	//出口側が回転しながら大きくなる
	public void Teleportation()
	{
		moveflg = true;
	}
}

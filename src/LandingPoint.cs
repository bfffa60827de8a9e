/*
 * Pushes a marker down by Speed each frame from its start position. It stops when it reaches
 * Limit_y or enters a tagged object other than Star, Needle, Thread or Chalk, and is destroyed on
 * the next frame.
 */
using UnityEngine;

public class LandingPoint : MonoBehaviour {
	public FallingRock Parent;
	private bool Extendflg = true;
	private float Limit_y = -25.0f;	//着弾地点が縮まる座標
	private float Speed = 2.0f;		//着弾地点が縮まる速さ

	private	Vector3 StartPos;
	private Vector3 SpriteSize;

	void Start ()
	{
		StartPos = gameObject.transform.position;
	}
	
	void Update ()
	{

		if(Extendflg)
		{
			StartPos.y -= Speed;
			gameObject.transform.position = StartPos;

			if(StartPos.y <= Limit_y)
			{
				Extendflg = false;
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag != "Untagged" && collider.gameObject.tag != "Star" && Extendflg)
		{
			if(collider.gameObject.tag != "Needle" && collider.gameObject.tag != "Thread" && collider.gameObject.tag != "Chalk")
				Extendflg = false;
		}
	}
}

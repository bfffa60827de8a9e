/*
 * Drops a rock 0.5 seconds after PlayerDetection and raises it back to its start height 1 second
 * after DropStop. Fallflg, Riseflg and Otherflg gate the phases so that a new drop starts only
 * from rest. AtkObj is switched on when a drop begins and off when it stops or is cut short. If
 * the rock touches the player while the player is big or cannot take damage, it goes straight back
 * up. Anything that ends below y -25 is destroyed.
 */
using UnityEngine;
using System.Collections;

public class FallingRock : MonoBehaviour
{
	private tk2dSprite mysprite;
	private BoxCollider collider;

	public GameObject AtkObj;

	private bool DataSet;
	private float size_y;
	private float difference;
	private Vector3 targetpos;
	private Vector3 startpos;
	private Vector3 pos;
	private bool Fallflg;
	private bool Riseflg;
	private bool Otherflg;

	private float fallspeed = 3.0f;	//60fpsの時

	void Start()
	{
		startpos = gameObject.transform.position;
		pos = startpos;
		mysprite = gameObject.transform.GetComponent<tk2dSprite>();
		collider = gameObject.transform.GetComponent<BoxCollider>();
		size_y = mysprite.scale.y;
		// Worked example: with a sprite scale y of 1, the length comes out as 1 * 100 + 2 = 102.
		difference = size_y* 100 + 2; 	//落とす岩オブジェクトの下から下へのレイの長さ
	}

	void FixedUpdate()
	{
		if(Fallflg)
		{
			pos.y -= fallspeed;
			gameObject.transform.position = pos;
		}
		else if(Riseflg)
		{
			// The rock rises at a third of the fall speed, 1 unit per step against 3. It snaps to
			// the start height and turns solid again if DropHit made it a trigger.
			pos.y += (fallspeed/3);
			if(pos.y >= startpos.y)
			{
				pos.y = startpos.y;
				Riseflg = false;
				if(collider.isTrigger)
					collider.isTrigger = false;
			}

			gameObject.transform.position = pos;
		}
		
		if(gameObject.transform.position.y < -25)
		{
			Destroy(gameObject);
		}
	}

	IEnumerator RiseTime()
	{
		yield return new WaitForSeconds(1.0f);
		Riseflg = true;
		Fallflg = false;
		Otherflg = false;
	}

	public void PlayerDetection()
	{
		if(!Fallflg && !Riseflg && !Otherflg)
		{
			StartCoroutine("DropDelay");
		}
	}

	public void DropStop()
	{
		Fallflg = false;
		Otherflg = true;
		AtkObj.SetActive(false);

		StartCoroutine("RiseTime");
	}

	public void DropHit()
	{
		collider.isTrigger = true;
	}
	IEnumerator DropDelay()
	{
		yield return new WaitForSeconds(0.5f);
		Fallflg = true;
		AtkObj.SetActive(true);
	}
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Player")
		{
			if(Player.bigflg || Player.NoDamageflg)
			{
				AtkObj.SetActive(false);
				Riseflg = true;
				Otherflg = false;
				Fallflg = false;
			}
		}
	}
}

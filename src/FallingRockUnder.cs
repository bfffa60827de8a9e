/*
 * Trigger beneath a falling rock. Touching a block, a line or an untagged object stops the rock,
 * and touching the player turns the rock into a trigger. The rock itself and its searcher are
 * ignored.
 */
using UnityEngine;

public class FallingRockUnder : MonoBehaviour
{
	public FallingRock main_rock;
	public GameObject mysearcher;

	void Start()
	{
	}

	void Update()
	{
	}
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject == main_rock.gameObject || collider.gameObject == mysearcher)
		{
			return;
		}
		else if(collider.gameObject.tag == "Block" || collider.gameObject.tag == "Line"
			|| collider.gameObject.tag == "Untagged")
		{
			//落下中の岩オブジェクトの関数を呼び出して動きを停止させる
			main_rock.DropStop();
			return;
		}
		else if(collider.gameObject.tag == "Player")
		{
			main_rock.DropHit();
		}
	}
}

/*
 * Raises this object by Speed each fixed step until its y reaches EndPoint's y, then leaves it
 * there. It can pass the end by up to one step.
 */
using UnityEngine;

public class SpearTrap : MonoBehaviour
{
	public GameObject EndPoint;
	private float start_y;
	private float end_y;
	private bool Riseflg = true;
	public float Speed = 2.0f;
	// Use this for initialization
	void Start ()
	{
		start_y = gameObject.transform.position.y;
		end_y = EndPoint.transform.position.y;
	}
	
	void FixedUpdate ()
	{
		Vector3 pos = gameObject.transform.position;
		if(Riseflg)
		{
			pos.y += Speed;
			gameObject.transform.position = pos;

			if(pos.y >= end_y)
			{
				Riseflg = false;
			}
		}
	}
}

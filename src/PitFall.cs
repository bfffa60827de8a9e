/*
 * Shows the image and block objects only while Player.bigflg is set. Each fixed step, it also pins
 * this object's y to its starting height, leaving x and z free.
 */
using UnityEngine;

public class PitFall : MonoBehaviour
{
	public GameObject image;
	public GameObject block; 

	private Vector3 position;

	// Use this for initialization
	void Start ()
	{
		image.SetActive(false);
		block.SetActive(false);

		position = transform.position;
	}
	
	void FixedUpdate ()
	{
		if(Player.bigflg)
		{
			if(!image.activeSelf)
			{
				image.SetActive(true);
			}
			if(!block.activeSelf)
			{
				block.SetActive(true);
			}
		}
		else
		{
			if(image.activeSelf)
			{
				image.SetActive(false);
			}
			if(block.activeSelf)
			{
				block.SetActive(false);
			}
		}

		transform.position =  new Vector3(transform.position.x,position.y,transform.position.z);
	}
}

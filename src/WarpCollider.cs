/*
 * When the player enters this trigger, it notifies the player and the parent WarpPoint. On the
 * next Update, it moves the player to exitobj's starting position and sends WarpEnd.
 */
using UnityEngine;

public class WarpCollider : MonoBehaviour
{
	public WarpPoint Parent;
	public GameObject exitobj;
	private Vector3 exitpos;
	private GameObject player;

	void Start()
	{
		exitpos = exitobj.transform.position;
	}

	void Update()
	{
		if(player != null)
		{
			player.transform.position = exitpos;
			player.SendMessage("WarpEnd");
			player = null;
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag == "Player")
		{
			player = collider.gameObject;
			player.SendMessage("PlayerWarp");
			Parent.Teleportation();
		}
	}
}

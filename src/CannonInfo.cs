/*
 * Starts hidden, and Pop shows or hides the object on demand.
 */
using UnityEngine;

public class CannonInfo : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Pop(false);
	}

	public void Pop(bool flg)
	{
		if(flg)
		{
			this.gameObject.SetActive(true);
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
}

using UnityEngine;

public class PointText : MonoBehaviour
{
	public SelectBase selbase;
	public int data = 0;
	TextMesh text;
	
	// Use this for initialization
	void Start ()
	{
		text = this.gameObject.GetComponent<TextMesh>();
		// Shows the unlock cost for character index data; data must be a valid index into
		// NecPoints.
		text.text = "" + this.selbase.NecPoints[this.data];
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

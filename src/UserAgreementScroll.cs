/*
 * Shows the text object only while this object's y lies between the y positions of BottomFade and
 * TopFade, and hides it once scrolling carries this object past either bound.
 */
using UnityEngine;

public class UserAgreementScroll : MonoBehaviour {
	
	public TextMesh text;
	
	public GameObject text_object;
	
	public GameObject TopFade;
	public GameObject BottomFade;
	
	// Use this for initialization
	void Start () {
		text_object.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		// The bounds are inclusive: with TopFade at 3 and BottomFade at -3, y values of 3 and -3
		// still show the text.
		if(gameObject.transform.position.y > TopFade.transform.position.y)
		{
			if(text_object.gameObject.activeSelf)
			{
				text_object.gameObject.SetActive(false);
			}
		}
		else if(gameObject.transform.position.y < BottomFade.transform.position.y)
		{
			if(text_object.gameObject.activeSelf)
			{
				text_object.gameObject.SetActive(false);
			}
		}
		else
		{
			if(!text_object.gameObject.activeSelf)
			{
				text_object.gameObject.SetActive(true);
			}
		}
	}
}

/*
 * Fills a row of bars one at a time. DateSet hides all of them, saves the count under the
 * STATUS_US key, then lights one more bar every Delay seconds until the count is reached.
 */
using UnityEngine;
using System.Collections;

public class StatusBarController : MonoBehaviour {

	public GameObject[] Bars;

	private int tryCount;
	private int activeNum;
	private int baseNum;
	public float Delay;
	public string STATUS_US = "none";

	// Use this for initialization
	void Start () {
		for(int i = 0; i < Bars.Length; i++){
			Bars[i].SetActive(false);
		}
	}

	public void DateSet(int date){
		for(int i = 0; i < Bars.Length; i++){
			Bars[i].SetActive(false);
		}
		tryCount = 0;
		// A zero or negative value keeps the previous count.
		if(date > 0)
			baseNum = date;
		activeNum = baseNum;
		StartCoroutine ("Display");
		PlayerPrefs.SetInt(STATUS_US, baseNum);
	}

	void NextSet(){
		tryCount++;
		StartCoroutine ("Display");
	}

	IEnumerator Display()
	{
		yield return new WaitForSeconds(Delay);

		if(activeNum > tryCount){
			Bars [tryCount].SetActive (true);
			NextSet ();
		}
	}
}

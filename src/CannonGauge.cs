/*
 * Shows as many leading gauge_list entries as CannonBt's power allows and hides the rest.
 */
using UnityEngine;

public class CannonGauge : MonoBehaviour {
	public CannonBt cannon_bt;
	public GameObject[] gauge_list;
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		
		for(int i=0;i<gauge_list.Length;i++)
		{
			// Worked example: at power 12, (int)11 / 5 + 1 = 3, so three entries are shown. At
			// power 0 the result is -1 / 5 + 1 = 1, so the first entry still shows.
			if(i	>= (int)(cannon_bt.GetPower() -1) / 5 +1)
			{
				gauge_list[i].SetActive(false);
			}
			else
			{
				gauge_list[i].SetActive(true);
			}
		}
	}
}

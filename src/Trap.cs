/*
 * Switches on the Traps objects once TrapStart runs, and TrapStart also destroys TrapSwitch.
 * Without delayflg, all traps turn on at once. With delayflg, the first turns on immediately and
 * each later one follows delay seconds after the one before, because TrapDelay keeps restarting
 * itself until j reaches Traps.Length.
 */
using UnityEngine;
using System.Collections;

public class Trap : MonoBehaviour {

	public GameObject[] Traps;
	private int j;
	public bool delayflg;
	public float delay;
	public GameObject TrapSwitch;

	private bool startflg;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(startflg)
		{
			if(delayflg)
			{
				Traps[j].SetActive(true);
				j++;
				StartCoroutine("TrapDelay");
				startflg = false;
			}
			else
			{
				for(int i = 0;i < Traps.Length;i++)
					Traps[i].SetActive(true);
				startflg = false;
			}
		}
	}

	IEnumerator TrapDelay()
	{
		yield return new WaitForSeconds(delay);
		if(j < Traps.Length)
		{
			Traps[j].SetActive(true);
			j++;
			NextTrap();
		}
	}
	void NextTrap()
	{
		StartCoroutine("TrapDelay");
	}
	void TrapStart()
	{
		startflg = true;
		Destroy(TrapSwitch);
	}
}

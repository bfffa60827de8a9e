/*
 * Draws the integer num as a row of digit sprites, least significant digit in digit_sprite[0], and
 * redraws only when num differs from the value seen on the previous FixedUpdate; type picks one of
 * three sprite sets.
 */
using UnityEngine;

public class Num : MonoBehaviour {

	public int num;
	/// <summary>
	/// Differs from the default num of 0, so the first call draws.
	/// </summary>
	public int old_num = -100;
	public int type = 1;
	public bool plus;

	public tk2dSprite[] digit_sprite=new tk2dSprite[10];
	int[] digit_num=new int[10];
	
	private string[] num_list_01 = {
	    "text01_0", "text01_1", "text01_2", "text01_3", "text01_4", 
	    "text01_5", "text01_6", "text01_7", "text01_8", "text01_9"};
    string[] num_list_02 = {
	    "text02_0", "text02_1", "text02_2", "text02_3", "text02_4", 
	    "text02_5", "text02_6", "text02_7", "text02_8", "text02_9"};
	string[] num_list_03 = {
	    "text03_0", "text03_1", "text03_2", "text03_3", "text03_4", 
	    "text03_5", "text03_6", "text03_7", "text03_8", "text03_9"};

	// Use this for initialization
	void Start () {
		ChangeNumSprite();
	}
	
	void FixedUpdate () {
		ChangeNumSprite();
		old_num = num;
	}

	void ChangeNumSprite()
	{
		if (num == old_num) return;

		int n=num;
		int numLength = n.ToString().Length;
		for(int i=0; i<digit_sprite.Length; i++) 
		{
			// A null slot ends drawing, so unused slots belong at the end of the array.
			if(digit_sprite[i] == null) return;

			if(numLength <= i)
			{
				// Example: num 305 with plus set shows 5, 0, 3 in slots 0 to 2, the plus sprite in
				// slot 3, and hides later slots. Digits beyond the slot count are not shown.
				if(plus && numLength == i)
				{
					digit_sprite[i].SetSprite("text03_plus");
					digit_sprite[i].renderer.enabled = true;
				}
				else
				{
					digit_sprite[i].renderer.enabled = false;
				}
			}
			else
			{
				digit_sprite[i].renderer.enabled = true;
				digit_num[i]=n%10;
				n/=10;
				switch(type) 
				{
					case(1):
						digit_sprite[i].SetSprite(num_list_01[digit_num[i]]);
						break;
						
					case(2):
						digit_sprite[i].SetSprite(num_list_02[digit_num[i]]);
						break;
						
					case(3):
						digit_sprite[i].SetSprite(num_list_03[digit_num[i]]);
						break;
				}
			}
			
		}
	}
}

/*
 * Reskins this object's sprite to the stage's sprite collection. Start turns the single set type
 * flag into a sprite name. One frame later, the Change coroutine takes the collection from the
 * parent section and applies that name. If more than one flag is set, the object is destroyed. If
 * none are set, the block sprite is used.
 */
using UnityEngine;
using System.Collections;

public class ObjectChanger : MonoBehaviour
{
	public MapParts parent;
	private tk2dSprite sprite;
	private tk2dSpriteCollectionData data;
	public tk2dSpriteCollectionData subdata;

	public bool Block;
	public bool BlockCut;
	public bool Cannon;
	public bool Gear;
	public bool NarrowLine;
	public bool Slope;
	public bool Slope2;
	public bool Slope3;
	public bool FallingRock;

	private string texturename;
	/// <summary>
	/// Number of type flags that are set. If several are set, texturename would hold the last one
	/// checked, but the object is destroyed anyway.
	/// </summary>
	private int count = 0;

	private const string BLOCK_DATA = "chalk_base";
	private const string BLOCKCUT_DATA = "chalk_base_cut";
	private const string CANNON_DATA = "cannon";
	private const string GEAR_DATA = "draw_line_big";
	private const string NARLINE_DATA = "narrow_line_big";
	private const string SLOPE_DATA = "slope";
	private const string SLOPE2_DATA = "slope2";
	private const string SLOPE3_DATA = "slope3";
	private const string FALLROCK_DATA = "drop_box";

	void Start()
	{	
		sprite = transform.GetComponent<tk2dSprite>();

		if(Block)
		{
			texturename = BLOCK_DATA;
			count++;
		}
		if(BlockCut)
		{
			texturename = BLOCKCUT_DATA;
			count++;
		}
		if(Cannon)
		{
			texturename = CANNON_DATA;
			count++;
		}
		if(Gear)
		{
			texturename = GEAR_DATA;
			count++;
		}
		if(NarrowLine)
		{
			texturename = NARLINE_DATA;
			count++;
		}
		if(Slope)
		{
			texturename = SLOPE_DATA;
			count++;
		}
		if(Slope2)
		{
			texturename = SLOPE2_DATA;
			count++;
		}
		if(Slope3)
		{
			texturename = SLOPE3_DATA;
			count++;
		}
		if(FallingRock)
		{
			texturename = FALLROCK_DATA;
			count++;
		}

		if(count > 1)
		{
			Debug.Log("Flags of two or more will be removed for the true.");
			Destroy(gameObject);
		}
		else if(count == 0)
		{
			texturename = BLOCK_DATA;
		}
		StartCoroutine("Change");

	}
	
	IEnumerator Change()
	{
		// Reading one frame later leaves time for the parent section's data to be assigned after
		// it is created.
		yield return 0;

		if(parent != null)
		{
			data = parent.data;
		}
		else
		{
			Debug.Log("parent none :" +sprite.gameObject.name);
			data = subdata;
		}
		// A parent that has no collection yet also falls back to subdata.
		if(data == null)
		{
			data  = subdata;
		}
		// When the result is subdata, the sprite keeps its current collection and id. Otherwise
		// both are swapped, and texturename is looked up in the new collection.
		if(data != subdata)
		{
			sprite.Collection = data;
			sprite.spriteId = sprite.GetSpriteIdByName(texturename);
		}
		yield break;
	}
}

/*
 * Looks up the sprite named in texture at the index given by the saved PlayStageType and sets it
 * on this object's clipped sprite.
 */
using UnityEngine;

public class BGClippedSpriteChange : MonoBehaviour
{
	private tk2dClippedSprite sprite;
	public string[] texture;

	void Start()
	{
		int data = PlayerPrefs.GetInt("PlayStageType");
		sprite = gameObject.GetComponent<tk2dClippedSprite>();
		SpriteChange(data);

	}

	private void SpriteChange(int i)
	{
		sprite.spriteId = sprite.GetSpriteIdByName(texture[i]);
	}
}

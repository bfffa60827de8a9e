/*
 * Picks this object's background sprite once at start, using the saved stage type as an index into
 * the texture names.
 */
using UnityEngine;

public class BGSpriteChange : MonoBehaviour
{
	private tk2dSprite sprite;
	public string[] texture;
		// Use this for initialization
		void Start ()
		{
				// Returns 0 when the key is missing; the value must be a valid index into texture,
				// or the lookup throws.
				int stageType = PlayerPrefs.GetInt ("PlayStageType");
				sprite = gameObject.GetComponent<tk2dSprite> ();
				SpriteChange(stageType);
		
		}
		
		void SpriteChange(int i){
			sprite.spriteId = sprite.GetSpriteIdByName (texture[i]);
		}
}

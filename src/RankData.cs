/*
 * Fills one ranking row's texts and sprite; an empty texture name leaves the sprite unchanged but
 * makes it fully transparent through the alpha-0 color.
 */
using UnityEngine;

public class RankData : MonoBehaviour {
	
	public TextMesh num_text;
	public TextMesh date_text;
	public TextMesh score_text;
	public tk2dSprite chara_sprite;
	
	Color color = new Color(1f,1f,1f,0f);
	
	public void SetRankData(string num,string date, string score, string texture)
	{
		num_text.text = num;
		date_text.text = date;
		score_text.text = score;
		
		if(texture != string.Empty)
		{
			chara_sprite.spriteId = chara_sprite.GetSpriteIdByName(texture);
		}
		else
		{
			chara_sprite.color = color;
		}
	}
}

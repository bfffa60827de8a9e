/*
 * Holds the player and sprite collection for one section, and destroys the section once the player
 * is more than one width past its x.
 */
using UnityEngine;

public class MapParts : MonoBehaviour {
	//Mapの幅
	private const float MAP_WIDTH = 113.6f;
	public Player player;
	public tk2dSpriteCollectionData data;
	
	void Update(){
		//プレイヤーが通り過ぎた（画面外に出た）Map部分は削除
		if(gameObject.transform.position.x + MAP_WIDTH < player.transform.localPosition.x){
			Destroy(gameObject);
		}
	}
	public tk2dSpriteCollectionData GetData(){
		return data;
	}
}

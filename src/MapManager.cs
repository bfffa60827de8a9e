/*
 * Builds an endless level from sections that are MAP_WIDTH wide. Start loads the ground and sky
 * section prefabs from Resources, reads the saved stage type and places section 0. FixedUpdate
 * then adds a random ground and sky pair whenever the player reaches the last placed section. Each
 * new section receives the player reference and the sprite collection chosen by stage type, and is
 * parented under EndlessMap. MapParts removes sections once the player is past them.
 */
using UnityEngine;

public class MapManager : MonoBehaviour {
	//Mapの幅
	private const float MAP_WIDTH = 113.6f;
	private MapParts[] MapPartsList;
	private MapParts[] SkyPartsList;
	private string[] MapPartsListName = new string[] {
    "MapParts0", "MapParts1", "MapParts2", "MapParts3", "MapParts4", "MapParts5",
    "MapParts6", "MapParts7", "MapParts8", "MapParts9", "MapParts10", "MapParts11",
    "MapParts12", "MapParts13", "MapParts14", "MapParts15", "MapParts16", "MapParts17",
    "MapParts18", "MapParts19", "MapParts20", "MapParts21", "MapParts22", "MapParts23",
    "MapParts24", "MapParts25", "MapParts26", "MapParts27", "MapParts28", "MapParts29",
    "MapParts30", "MapParts31", "MapParts32", "MapParts33", "MapParts34", "MapParts35",
    "MapParts36", "MapParts37", "MapParts38", "MapParts39", "MapParts40", "MapParts41",
    "MapParts42", "MapParts43", "MapParts44", "MapParts45", "MapParts46", "MapParts47",
    "MapParts48", "MapParts49", "MapParts50", "MapParts51", "MapParts52", "MapParts53",
    "MapParts54", "MapParts55", "MapParts56", "MapParts57", "MapParts58", "MapParts59",
    "MapParts60", "MapParts61", "MapParts62", "MapParts63", "MapParts64", "MapParts65",
    "MapParts66", "MapParts67", "MapParts68", "MapParts69", "MapParts70", "MapParts71",
    "MapParts72", "MapParts73", "MapParts74", "MapParts75", "MapParts76", "MapParts77",
    "MapParts78", "MapParts79", "MapParts80", "MapParts81", "MapParts82", "MapParts83",
    "MapParts84", "MapParts85", "MapParts86", "MapParts87", "MapParts88", "MapParts89",
    "MapParts90", "MapParts91", "MapParts92", "MapParts93", "MapParts94", "MapParts95"
	};
	private string[] SkyMapPartsListName = new string[] {
    "SkyMapParts0", "SkyMapParts1", "SkyMapParts2", "SkyMapParts3", "SkyMapParts4", "SkyMapParts5"
	};
	//Map生成場所
    public GameObject camera_object;
	public Player player;
	public int PlayerIndexPosition;
	public GameObject EndlessMap;
	private int EndlessMapIndex;
	//プレイヤーが参照する画像の色を決める
	public tk2dSpriteCollectionData[] Collection;
	private int stage_type;

	/// <summary>
	/// Loads every section prefab, reads the stage type that picks the sprite collection, then
	/// places section 0 at the origin.
	/// </summary>
	void Start()
	{
		string path = "MapParts/";
		string sky_path = "SkyMapParts/";
	    MapPartsList = new MapParts[MapPartsListName.Length];
	    for(int i = 0;i < MapPartsList.Length;i++)
	    {
			MapPartsList[i] = (MapParts)Resources.Load(path + MapPartsListName[i], typeof(MapParts));
		}
		SkyPartsList = new MapParts[SkyMapPartsListName.Length];
		for (int i = 0;i < SkyPartsList.Length;i++)
		{
			SkyPartsList[i] = (MapParts)Resources.Load(sky_path + SkyMapPartsListName[i], typeof(MapParts));
		}
		// The value is 0 when nothing has been saved. It indexes Collection, so it must stay below
		// Collection.Length.
		stage_type = PlayerPrefs.GetInt("PlayStageType",0);
		CreateEndlessMap(0,0);
	}

	void FixedUpdate () {
		// Index of the section under the player. For example, x 250 gives (int)(250 / 113.6) = 2.
		PlayerIndexPosition = (int)(player.transform.localPosition.x / MAP_WIDTH);
		// EndlessMapIndex counts the sections placed so far. After Start it is 1, so the first
		// step adds section 1 straight away. After that, a new section appears when the player
		// enters the last placed one.
		if(EndlessMapIndex -1 <= PlayerIndexPosition){
			// Random.Range with int bounds excludes its maximum, and its minimum here is 1, so
			// index 0 of each list is used only for the first section.
			CreateEndlessMap(UnityEngine.Random.Range(1, MapPartsList.Length), UnityEngine.Random.Range(1, SkyPartsList.Length));
		}
	}
	//MAP作成
	void CreateEndlessMap(int kind, int sky){
		Vector3 EndlessMapPosition = EndlessMap.transform.position;
		// Each section is placed one MAP_WIDTH further along x from EndlessMap's position.
		EndlessMapPosition.x += MAP_WIDTH * EndlessMapIndex;
		MapParts mapParts = (MapParts)Instantiate(MapPartsList[kind],EndlessMapPosition,new Quaternion());
		mapParts.player = player;
		mapParts.data = Collection[stage_type];
		mapParts.transform.parent = EndlessMap.transform;
		// The sky section shares the ground section's x, but its y is 3.5 times EndlessMap's y, so
		// it stays at 0 when that y is 0.
		EndlessMapPosition.y = EndlessMapPosition.y * 3.5f;
		MapParts skyParts = (MapParts)Instantiate(SkyPartsList[sky], EndlessMapPosition,new Quaternion());
		skyParts.player = player;
		skyParts.data = Collection[stage_type];
		skyParts.transform.parent = EndlessMap.transform;
		// This is incremented once per ground and sky pair, so the x offset and the check in
		// FixedUpdate both count the pair as one section.
		EndlessMapIndex++;
	}
}

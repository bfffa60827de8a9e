/*
 * Plays the entry animation of the five ranking rows, which TitleBase calls when the ranking panel
 * opens.
 */
using UnityEngine;

public class iTweenTitle : MonoBehaviour {
	
	//Ranking Scene
	public GameObject rank_1;
	public GameObject rank_2;
	public GameObject rank_3;
	public GameObject rank_4;
	public GameObject rank_5;

	//Title Scene
	public GameObject chara_anime;
	public GameObject start_bt;
	public GameObject movie_bt;
	public GameObject shop_bt;
	public GameObject title_bt;

	private bool itween_title_flg;
	private bool itween_rank_flg;

	public void StartiTweenRank(){
		iTween.MoveTo(rank_1, iTween.Hash("x",110, "time", .0f, "islocal", true));
		iTween.MoveTo(rank_2, iTween.Hash("x",110, "time", .0f, "islocal", true));
		iTween.MoveTo(rank_3, iTween.Hash("x",110, "time", .0f, "islocal", true));
		iTween.MoveTo(rank_4, iTween.Hash("x",110, "time", .0f, "islocal", true));
		iTween.MoveTo(rank_5, iTween.Hash("x",110, "time", .0f, "islocal", true));

		// Each row moves from local x 110 to where it stands over 0.7 s with a quartic ease,
		// starting 0.15 s after the row above, so row 5 begins at 0.6 s and settles at 1.3 s.
		iTween.MoveFrom(rank_1, iTween.Hash("x",110, "time", .7f, "islocal", true, "delay",0f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.MoveFrom(rank_2, iTween.Hash("x",110, "time", .7f, "islocal", true, "delay",.15f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.MoveFrom(rank_3, iTween.Hash("x",110, "time", .7f, "islocal", true, "delay",.3f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.MoveFrom(rank_4, iTween.Hash("x",110, "time", .7f, "islocal", true, "delay",.45f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.MoveFrom(rank_5, iTween.Hash("x",110, "time", .7f, "islocal", true, "delay",.6f, "easetype", iTween.EaseType.easeInOutQuart));
	}

	public void StartiTweenSelect(){
	}

}

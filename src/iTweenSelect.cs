/*
 * Plays the select screen's entry and exit tweens. StartiTweenSelect brings the five motifs, the
 * character, and the four buttons in, and sets up looping motion. StartiTweenGame sends the
 * buttons back out and spins the motifs away.
 */
using UnityEngine;

public class iTweenSelect : MonoBehaviour {

	//モチーフ
	public GameObject char_1;
	public GameObject char_2;
	public GameObject char_3;
	public GameObject char_4;
	public GameObject char_5;
	public GameObject chara_anime;

	//ボタン
	public GameObject start_bt;
	public GameObject movie_bt;
	public GameObject shop_bt;
	public GameObject title_bt;

	bool itween_title_flg;
	bool itween_rank_flg;

	public void StartiTweenSelect(){
		//モチーフのアニメーション指定
		iTween.MoveFrom(char_1, iTween.Hash("x",-90,"time",1.2f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveFrom(char_2, iTween.Hash("x",-90,"time",1.2f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveFrom(char_3, iTween.Hash("x",-90,"time",1.2f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveFrom(char_4, iTween.Hash("x",-90,"time",1.2f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveFrom(char_5, iTween.Hash("x",-90,"time",1.2f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveFrom(chara_anime, iTween.Hash("x",-90,"time",1.2f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));

		//ボタンのアニメーション指定
		iTween.ScaleFrom(shop_bt,iTween.Hash("x",0,"y",0,"time",1.5f,"islocal",true,"delay",0.5f,"easetype", iTween.EaseType.easeOutQuart));
		iTween.ScaleFrom(movie_bt,iTween.Hash("x",0,"y",0,"time",1.5f,"islocal",true,"delay",0.5f,"easetype", iTween.EaseType.easeOutQuart));
		// These ping-pong loops run until stopped. Each button moves to local y -22.4 and back,
		// taking 1.4 s per leg.
		iTween.MoveTo(shop_bt, iTween.Hash("y",-22.4f,"islocal",true,"time", 1.4f,"looptype", iTween.LoopType.pingPong,"easetype",iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(movie_bt, iTween.Hash("y",-22.4f,"islocal",true,"time", 1.4f,"looptype", iTween.LoopType.pingPong,"easetype",iTween.EaseType.easeInOutQuad));

		// The start button enters from local y -45 and the title button from local x -80, the same
		// spots StartiTweenGame later sends them back to.
		iTween.MoveFrom(start_bt, iTween.Hash("y",-45,"time", 0.8f,"islocal",true,"delay",0.1f,"easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveFrom(title_bt,iTween.Hash("x", -80,"time",0.8f,"islocal",true,"delay",0.1f,"easetype", iTween.EaseType.easeOutQuart));
	
		// The start button keeps pulsing between its own scale and 0.95, taking 0.5 s each way.
		iTween.ScaleTo(start_bt, iTween.Hash("x",0.95,"y",0.95,"time",0.5f,"looptype", iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));

		itween_title_flg=true;
	}

	//iTween実行、ゲームに移動
	public void StartiTweenGame(){
		// The character returns to local x 0 while the buttons leave; shop and movie go down and
		// out to opposite sides.
		iTween.MoveTo(chara_anime, iTween.Hash("x",0,"time",0.5f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveTo(start_bt, iTween.Hash("y",-45,"time", 0.8f,"islocal",true,"delay",0.1f,"easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveTo(title_bt,iTween.Hash("x", -80,"time",0.8f,"islocal",true,"delay",0.1f,"easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveTo(shop_bt,iTween.Hash("x",-80,"y", -45,"time",0.8f,"islocal",true,"delay",0.1f,"easetype", iTween.EaseType.easeOutQuart));
		iTween.MoveTo(movie_bt,iTween.Hash("x",80,"y",-45,"time",0.8f,"islocal",true,"delay",0.1f,"easetype", iTween.EaseType.easeOutQuart));

		//モチーフのアニメーション指定
		iTween.ScaleTo(char_1, iTween.Hash("x",0,"y",0,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.ScaleTo(char_2, iTween.Hash("x",0,"y",0,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.ScaleTo(char_3, iTween.Hash("x",0,"y",0,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.ScaleTo(char_4, iTween.Hash("x",0,"y",0,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.ScaleTo(char_5, iTween.Hash("x",0,"y",0,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));

		iTween.RotateAdd(char_1, iTween.Hash("z",360,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.RotateAdd(char_2, iTween.Hash("z",360,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.RotateAdd(char_3, iTween.Hash("z",360,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.RotateAdd(char_4, iTween.Hash("z",360,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
		iTween.RotateAdd(char_5, iTween.Hash("z",360,"time",0.8f, "islocal", true, "delay",0.1f, "easetype", iTween.EaseType.easeOutQuart));
	}

	/// <summary>
	/// Only raises the rank flag; no tween is started here.
	/// </summary>
	public void StartiTweenRankRetry(){

		itween_rank_flg=true;


	}
}

/*
 * Shows a review prompt that is hidden by squashing its x scale to 0. Pop grows it back into view
 * at random unless the player already answered; Yes, Later and No shrink it again, with Yes and No
 * saving the answer in PlayerPrefs.
 */
using UnityEngine;

public class Review : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo( gameObject, iTween.Hash (
			"x", 0,
			"y", 1, 
			"time", 0.0f, 
			"islocal", true
		)); 
	}
	
	void ClickYes()
	{
		// SetInt overwrites rather than adds, and this guard writes the 200 only on the first yes.
		if( PlayerPrefs.GetInt( Define.DEFINE_REVIEW_YES, 0 ) == 0 )
		{
			PlayerPrefs.SetInt( Define.DEFINE_REVIEW_POINT, 200 );
		}
		Application.OpenURL( "market://details?id=jp.co.example.monster_dash" );
		PlayerPrefs.SetInt( Define.DEFINE_REVIEW_YES, 1 );
		Debug.Log ("POINT:" + PlayerPrefs.GetInt (Define.GAME_PLAY_POINT));
		Delete ();
	}
	
	void ClickLater()
	{
		// Nothing is saved, so Pop can show the prompt again later.
		Delete ();
	}

	void ClickNo()
	{
		PlayerPrefs.SetInt( Define.DEFINE_REVIEW_NO, 1 );
		Delete ();
	}

	public void Pop()
	{
		bool popFlg = true;
		if( PlayerPrefs.GetInt( Define.DEFINE_REVIEW_YES,0 ) == 1 ||
		    PlayerPrefs.GetInt( Define.DEFINE_REVIEW_NO,0) == 1 )
		{
			popFlg = false;
		}
		// Random.Range with ints returns 0 to 99; 70 of those values block it, so an unanswered
		// prompt shows on about 30% of calls.
		if(Random.Range(0,100) < 70)
		{
			popFlg = false;
		}



		if( popFlg == true )
		{
			// Snaps x to 0 at once, then grows it to 1 over 0.5 s after a 1 s delay.
			iTween.ScaleTo( gameObject, iTween.Hash (
					"x", 0,
					"y", 1, 
					"time", 0.0f, 
					"islocal", true
				)); 
			iTween.ScaleTo( gameObject, iTween.Hash (
				"x", 1,
				"y", 1, 
				"time", 0.5f, 
				"islocal", true,
				"delay", 1.0f,
				"easetype", iTween.EaseType.easeOutQuart
			)); 
		}
	}


	/// <summary>
	/// Only shrinks the object; it is not destroyed, so a later Pop can reuse it.
	/// </summary>
	public void Delete()
	{
		iTween.ScaleTo( gameObject, iTween.Hash (
			"x", 0,
			"y", 1, 
			"time", 0.5f, 
			"islocal", true,
			"delay", 0f,
			"easetype", iTween.EaseType.easeOutQuart
		)); 
	}
}

/*
 * Keeps a five-place local high-score table in PlayerPrefs and fills the RankData rows from it.
 * Place i has a score key (stored as a string), a date key and a character key, named by the three
 * static arrays at the same index. Start caches the character ids and the name list, then
 * StartRanking writes label, date, score and character name into the five rows; the static
 * NewRanking inserts a finished game's score and rewrites the table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class Ranking : MonoBehaviour {

	public TitleBase title_base;
	public RankData[] rank_data_list;
	public SelectCharacterDisplay chara_display;
	private string[] chara_name;
	private int[] chara_data;

	private static string[] rank_score_define 
		= new string[5]{"RankingScore1","RankingScore2","RankingScore3","RankingScore4","RankingScore5"};
	private static string[] rank_date_define 
		= new string[5]{"RankingDate1","RankingDate2","RankingDate3","RankingDate4","RankingDate5"};
	private static string[] rank_chara_define 
		= new string[5]{"RankingChara1","RankingChara2","RankingChara3","RankingChara4","RankingChara5"};
	private string language;

	// Use this for initialization
	void Start () {
		chara_data = new int[rank_chara_define.Length];
		language = Application.systemLanguage.ToString();
		for( int i = 0; i < rank_chara_define.Length; i++ ){
			chara_data[i] = PlayerPrefs.GetInt(rank_chara_define[i],0);
		}
		// Stored character ids index this array directly, so each stored id must be within its
		// bounds or StartRanking throws.
		chara_name = chara_display.chara_sprite;
		StartRanking();
	}

	/// <summary>
	/// Dates and scores are reread from PlayerPrefs on each call, but character ids come from
	/// chara_data as loaded in Start.
	/// </summary>
	public void StartRanking(){
		if( language == "Japanese" ){
			rank_data_list[0].SetRankData((1)+"位", PlayerPrefs.GetString("RankingDate1","ーーーーーーー"), PlayerPrefs.GetString("RankingScore1","0")+"点", chara_name[chara_data[0]]);
			rank_data_list[1].SetRankData((2)+"位", PlayerPrefs.GetString("RankingDate2","ーーーーーーー"), PlayerPrefs.GetString("RankingScore2","0")+"点", chara_name[chara_data[1]]);
			rank_data_list[2].SetRankData((3)+"位", PlayerPrefs.GetString("RankingDate3","ーーーーーーー"), PlayerPrefs.GetString("RankingScore3","0")+"点", chara_name[chara_data[2]]);
			rank_data_list[3].SetRankData((4)+"位", PlayerPrefs.GetString("RankingDate4","ーーーーーーー"), PlayerPrefs.GetString("RankingScore4","0")+"点", chara_name[chara_data[3]]);
			rank_data_list[4].SetRankData((5)+"位", PlayerPrefs.GetString("RankingDate5","ーーーーーーー"), PlayerPrefs.GetString("RankingScore5","0")+"点", chara_name[chara_data[4]]);
		} else {
			rank_data_list[0].SetRankData((1)+"st", PlayerPrefs.GetString("RankingDate1","ーーーーーーー"), PlayerPrefs.GetString("RankingScore1","0")+"pt", chara_name[chara_data[0]]);
			rank_data_list[1].SetRankData((2)+"nd", PlayerPrefs.GetString("RankingDate2","ーーーーーーー"), PlayerPrefs.GetString("RankingScore2","0")+"pt", chara_name[chara_data[1]]);
			rank_data_list[2].SetRankData((3)+"rd", PlayerPrefs.GetString("RankingDate3","ーーーーーーー"), PlayerPrefs.GetString("RankingScore3","0")+"pt", chara_name[chara_data[2]]);
			rank_data_list[3].SetRankData((4)+"th", PlayerPrefs.GetString("RankingDate4","ーーーーーーー"), PlayerPrefs.GetString("RankingScore4","0")+"pt", chara_name[chara_data[3]]);
			rank_data_list[4].SetRankData((5)+"th", PlayerPrefs.GetString("RankingDate5","ーーーーーーー"), PlayerPrefs.GetString("RankingScore5","0")+"pt", chara_name[chara_data[4]]);
		}
	}

	/// <summary>
	/// A score beats a place only when strictly greater, so a tie goes below the existing entry.
	/// Example: stored 500, 300, 200, 0, 0 and score 300 inserts at index 2, giving 500, 300, 300,
	/// 200, 0 once the sixth entry is dropped.
	/// </summary>
	public static void NewRanking( int score ){
		bool new_record = false;
		List<int> new_score = new List<int>();
		List<string> new_date = new List<string>();
		List<int> new_chara = new List<int>();
		for( int i = 0; i < rank_score_define.Length; i++ ){
			new_score.Add( int.Parse( PlayerPrefs.GetString(rank_score_define[i],"0") ) );
			new_date.Add(PlayerPrefs.GetString(rank_date_define[i],"ーーーーーーー") );
			new_chara.Add(PlayerPrefs.GetInt(rank_chara_define[i],0));
		}
		for( int i = 0; i < rank_score_define.Length; i++ ){
			if( score > int.Parse( PlayerPrefs.GetString(rank_score_define[i],"0") ) ){
				new_score.Insert(i,score);
				new_date.Insert(i,DateTime.Now.ToString("yyyy/MM/dd"));
				// Stores the selected character plus one; with no SelectCharacter key GetInt
				// returns 0, so 1 is stored, while places never filled read as 0.
				new_chara.Insert(i,PlayerPrefs.GetInt("SelectCharacter")+1);
				new_record = true;
				break;
			}
		}
		// When the score beats no place, nothing is written; otherwise only the first five of the
		// six list entries are saved, dropping the old fifth place.
		if( new_record ){
			for( int i = 0; i < rank_score_define.Length; i++ ){
				PlayerPrefs.SetString(rank_score_define[i],""+new_score[i]);
				PlayerPrefs.SetString(rank_date_define[i],new_date[i]);
				PlayerPrefs.SetInt(rank_chara_define[i],new_chara[i]);
			}
		}
	}


}

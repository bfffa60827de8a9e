/*
 * Holds the game's shared constants: int ids for game modes and sound settings, string names
 * grouped by prefix (tags, ranking slots, records, character unlocks, status, review state) and ad
 * or service ids. A few static fields sit alongside them and hold state that can change while the
 * game runs. The review keys are read and written through PlayerPrefs by Review, which also reads
 * GAME_PLAY_POINT.
 */
using UnityEngine;

public class Define : MonoBehaviour {
	/// <summary>
	/// The mode ids are plain ints 0 to 2; GAME_MODE holds one of them and starts at the normal
	/// mode.
	/// </summary>
	public const int DEFINE_NORMAL_MODE = 0;
	public const int DEFINE_EX_MODE = 1;
	public const int DEFINE_EASY_MODE = 2;
	/// <summary>
	/// ON is 0 and OFF is 1, so a stored sound value is the reverse of an ordinary true-is-1 flag.
	/// </summary>
	public const int SOUND_ON = 0;
	public const int SOUND_OFF = 1;

	public const string DEFINE_SOUND_SETTINGS = "SoundSettings"; 

	public const string PUBLISHER_ID_ANDROID = "YOUR_PUBLISHER_ID";	// 公開ID

	public const string DEFINE_START_TITLE = "StartTitle";
	public const string DEFINE_TAG_LINE = "Line";
	public const string DEFINE_TAG_GOAL = "Goal";
	public const string DEFINE_TAG_BLOCK = "Block";
	public const string DEFINE_TAG_STAR = "Star";
	public const string DEFINE_TAG_STAR_EX = "StarEx";
	public const string DEFINE_TAG_SPEED_UP = "SpeedUp";
	public const string DEFINE_TAG_BREAK_POINT = "BreakPoint";
	public const string DEFINE_TAG_NEEDLE = "Needle";
	public const string DEFINE_TAG_CANNON = "Cannon";
	public const string DEFINE_TAG_JUMP_BOX = "JumpBox";
	public const string DEFINE_TAG_CHALK = "Chalk";
	public const string DEFINE_TAG_MAGNET = "Magnet";
	public const string DEFINE_TAG_BIGSTAR = "BigStar";
	public const string DEFINE_TAG_CANNON_BIG = "CannonBig";
	public const string DEFINE_TAG_THREAD = "Thread";
	public const string DEFINE_TAG_HUGEITEM = "HugeItem";
	public const string DEFINE_TAG_FALLINGROCK = "FallingRock";
	public const string DEFINE_TAG_DAMAGEROCK = "DamageRock";
	public const string DEFINE_TAG_PLAYER = "Player";
	public const string DEFINE_TAG_PLAYER_MAGNET_AREA = "PlayerMagnetArea";

	/// <summary>
	/// Five ranking slots, each with a score, date and chara key sharing the same suffix 1 to 5;
	/// adding a slot means adding all three names.
	/// </summary>
	public const string DEFINE_RANKING_SCORE_1 = "RankingScore1";
	public const string DEFINE_RANKING_SCORE_2 = "RankingScore2";
	public const string DEFINE_RANKING_SCORE_3 = "RankingScore3";
	public const string DEFINE_RANKING_SCORE_4 = "RankingScore4";
	public const string DEFINE_RANKING_SCORE_5 = "RankingScore5";
	public const string DEFINE_RANKING_DATE_1 = "RankingDate1";
	public const string DEFINE_RANKING_DATE_2 = "RankingDate2";
	public const string DEFINE_RANKING_DATE_3 = "RankingDate3";
	public const string DEFINE_RANKING_DATE_4 = "RankingDate4";
	public const string DEFINE_RANKING_DATE_5 = "RankingDate5";
	public const string DEFINE_RANKING_CHARA_1 = "RankingChara1";
	public const string DEFINE_RANKING_CHARA_2 = "RankingChara2";
	public const string DEFINE_RANKING_CHARA_3 = "RankingChara3";
	public const string DEFINE_RANKING_CHARA_4 = "RankingChara4";
	public const string DEFINE_RANKING_CHARA_5 = "RankingChara5";

	public const string DEFINE_MAX_SPEED = "MaxSpeed";
	public const string DEFINE_PLAY_COUNT = "PlayCount";

	public const int DEFINE_SERVER_KIND = 226;
	public const string DEFINE_SAVE_NAME = "SaveName";
	public const string DEFINE_LONGEST_RECORD = "LongestRecord";

	/// <summary>
	/// Because LANGUAGE_TEST_FLG is const, switching it to pair with LANGUAGE_TEST takes a rebuild
	/// and cannot be done at runtime.
	/// </summary>
	public const bool LANGUAGE_TEST_FLG = false;
	public const string LANGUAGE_TEST = "English";

	public const string DEFINE_FIRST_PLAY = "FirstPlay";
	public const string DEFINE_EX_PLAY = "ExPlay";

	/// <summary>
	/// GAME_MODE is static and not const, so any code can change it and the value is shared
	/// process-wide; nothing here saves it, so it resets to normal on each launch.
	/// </summary>
	public static int GAME_MODE = DEFINE_NORMAL_MODE;


	public const string DEFINE_WHITE_MODE_POP = "WhiteModePop";
	/// <summary>
	/// An int threshold kept beside the WhiteModePop string key.
	/// </summary>
	public const int DEFINE_WHITE_MODE_POP_SCORE = 10000;
	/// <summary>
	/// Both flags are static and start false on every launch.
	/// </summary>
	public static bool DEFINE_WHITE_MODE_FLG = false;
	public static bool DEFINE_DROID_MODE_FLG = false;

	public const string DEFINE_AD_ID = "YOUR_AD_ID"; 
	public const string DEFINE_DIRECT_ID = "YOUR_DIRECT_ID";


	public const string SELECT_CHARA_DATE = "SelectCharacter";
	/// <summary>
	/// The unlock keys begin at 2; there is no key for character 1.
	/// </summary>
	public const string CHARA_UNLOCK_2 = "Character2Decision";	// キャラ解除進捗
	public const string CHARA_UNLOCK_3 = "Character3Decision";
	public const string CHARA_UNLOCK_4 = "Character4Decision";
	public const string CHARA_UNLOCK_5 = "Character5Decision";
	public const string GAME_PLAY_POINT = "GamePlayPoint";
	public const string PLAY_STAGE_TYPE = "PlayStageType";
	public const string STATUS_LIFE = "StatusLife";
	public const string STATUS_SPEED = "StatusSpeed";
	public const string STATUS_GRAVITY = "StatusGravity";

	public const string DEFINE_LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	public const string DEFINE_EXCHANGER_ID = "YOUR_EXCHANGER_ID";

	public const string DEFINE_REVIEW_YES = "ReviewYes";
	public const string DEFINE_REVIEW_NO = "ReviewNo";
	/// <summary>
	/// Review writes 200 under this key the first time yes is chosen, and stores 1 under the yes or
	/// no key once answered, which stops Pop from showing again.
	/// </summary>
	public const string DEFINE_REVIEW_POINT = "ReviewPoint";

	/// <summary>
	/// Static, not const, and starts true.
	/// </summary>
	public static bool UnityProFlg = true;
}

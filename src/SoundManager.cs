using UnityEngine;

/// <summary>
/// Plays the sound effects by number through this object's AudioSource, only while the saved sound
/// setting is on.
/// </summary>
public class SoundManager : MonoBehaviour {

	public const int SE_PUSH = 0;
	public const int SE_STAR = 1;
	public const int SE_STAR_BIG = 2;
	public const int SE_CHALK = 3;
	public const int SE_MAGNET = 4;
	public const int SE_SPEEDUP = 5;
	public const int SE_NEEDLE = 6;
	public const int SE_CANNON_RIDE = 7;
	public const int SE_CANNON_SHOT = 8;
	public const int SE_GAMEOVER = 9;
	public const int SE_SCORE = 10;

	// 効果音 (SE_ の番号順)
	public AudioClip[] se_list;

	public void PlayOneShot(int se_no)
	{
		if( PlayerPrefs.GetInt(Define.DEFINE_SOUND_SETTINGS, Define.SOUND_ON) == Define.SOUND_ON ){
			GetComponent<AudioSource>().PlayOneShot(se_list[se_no]);
		}
	}
}

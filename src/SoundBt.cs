/*
 * Toggles background music from a sprite button and keeps the choice in the SoundSettings
 * PlayerPrefs key.
 */
using UnityEngine;

/// <summary>
/// SoundSettings holds SOUND_ON (also the default when unset) or SOUND_OFF.
/// </summary>
public class SoundBt : MonoBehaviour {

	tk2dSprite mybutton;
	public string sound_on_name;
	public string sound_off_name;
	public AudioSource sound_audio;
	public SoundManager sound_manager;

	// Use this for initialization
	void Start () {
		mybutton = transform.GetComponent<tk2dSprite>();
		// Music is started only when the stored setting is on; otherwise just the off sprite is
		// shown.
		if( PlayerPrefs.GetInt("SoundSettings",Define.SOUND_ON) == Define.SOUND_ON ){
			mybutton.spriteId = mybutton.GetSpriteIdByName(sound_on_name);
			sound_audio.Play();
		} else {
			mybutton.spriteId = mybutton.GetSpriteIdByName(sound_off_name);
		}
	}
		
	void ClickSoundBt(){
		if( PlayerPrefs.GetInt("SoundSettings",Define.SOUND_ON) == Define.SOUND_ON ){
			PlayerPrefs.SetInt("SoundSettings",Define.SOUND_OFF);
			mybutton.spriteId = mybutton.GetSpriteIdByName(sound_off_name);
			sound_audio.Stop();
		} else {
			PlayerPrefs.SetInt("SoundSettings",Define.SOUND_ON);
			mybutton.spriteId = mybutton.GetSpriteIdByName(sound_on_name);
			sound_audio.Play();
			// The push sound plays only when turning sound on, after the music restarts; turning
			// it off is silent.
			sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		}
	}

}

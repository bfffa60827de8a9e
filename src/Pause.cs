/*
 * Shows and hides the pause menu. StartPause(true) stops game time and shows the ad, and
 * StartPause(false) reverses both. The button handlers play the push sound, restore time, and
 * either resume or fade to another scene.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
    public Fade fade;
    public bool PauseFlg = false;
    public SoundManager sound_manager;
    AndroidJavaClass unityPlayer;
	public AndroidJavaObject activity;

    // Use this for initialization
    void Start() {
		// timeScale persists across scene loads, so it is reset here in case the scene was left
		// while paused.
		Time.timeScale = 1.0f;
        gameObject.SetActive( false );
        PauseFlg = false;
    }

    // Update is called once per frame
    void Update() {
        
    }

    public void StartPause( bool flg ) {
        if( flg == true ){
            gameObject.SetActive( true );
            PauseFlg = true;
            Time.timeScale = 0.0f;
            Singleton<PlayServiceAdmob>.instance.Show();
			
        } else {
            Singleton<PlayServiceAdmob>.instance.Hide ();
            gameObject.SetActive( false );
            PauseFlg = false;
            Time.timeScale = 1.0f;
        }
    }

    void ClickRetryBt() {
        sound_manager.PlayOneShot( SoundManager.SE_PUSH );
        PauseFlg = false;
        // Time is set running again before the scene fade is started.
        Time.timeScale = 1.0f;
        fade.StartFade( "GameScene", 0 );
    }

    void ClickTitleBt() {
       sound_manager.PlayOneShot( SoundManager.SE_PUSH );
        PauseFlg = false;
        Time.timeScale = 1.0f;
        fade.StartFade( "Title", 0 );
        PlayerPrefs.SetInt( "StartTitle", 0 );
    }

    void ClickRestartBt(){
        sound_manager.PlayOneShot( SoundManager.SE_PUSH );
        // Resumes through StartPause(false), which also hides the ad and restores time.
        StartPause( false );
    }

    void ClickSelectBt(){
        sound_manager.PlayOneShot( SoundManager.SE_PUSH );
        PauseFlg = false;
        Time.timeScale = 1.0f;
        fade.StartFade( "CharaSelect", 0 );
    }
}

/*
 * Drives a full-screen fade sprite and the scene change behind it. The sprite starts opaque, fades
 * out over physics steps and then deactivates itself. StartFade reactivates it in the black state,
 * which waits, fades back to opaque and then loads the named scene. With Define.UnityProFlg set,
 * the load runs asynchronously and the progress text shows a percentage until activation is
 * allowed; otherwise the scene loads directly. The sprite and the progress text share one Alpha
 * value.
 */
using UnityEngine;

public class Fade : MonoBehaviour
{
    private tk2dSprite FadeSprite;

    const int STATE_FADE_OPEN = 0;
    const int STATE_FADE_BLACK = 1;
    int State;

    string SceneName = "Title";

    bool ChangeSceneFlg;
    AsyncOperation AO;

    public TextMesh per_text;

    float Alpha = 1.0f;
    float WaitTime;

    public GameObject load_effect;

    private string load_text;

    void Start()
    {
        FadeSprite = gameObject.GetComponent<tk2dSprite>();
        load_effect.SetActive(false);

        // Any system language other than Japanese gets the English label.
        string language = Application.systemLanguage.ToString();

        if (language == "Japanese")
        {
            load_text = "ロード中";
        }
        else
        {
            load_text = "Loading";
        }
    }

    void FixedUpdate()
    {
        if (State == STATE_FADE_OPEN)
        {
            if (Alpha > 0.0f)
            {
                // Alpha changes by 0.1 per FixedUpdate, so a fade between 0 and 1 takes about ten
                // physics steps; float steps can overshoot slightly, which the else branch clamps.
                Alpha -= 0.1f;
            }
            else
            {
                Alpha = 0.0f;
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        if (State == STATE_FADE_BLACK)
        {
            if (WaitTime > 0.0f)
            {
                WaitTime -= Time.deltaTime;
            }
            else
            {
                if (Alpha < 1.0f)
                {
                    Alpha += 0.1f;
                }
                else
                {
                    Alpha = 1.0f;
                    // ChangeSceneFlg makes sure the load starts only once; later steps fall
                    // through to progress reporting.
                    if (!ChangeSceneFlg)
                    {
                        if (Define.UnityProFlg)
                        {
                            AO = Application.LoadLevelAsync(SceneName);
                            AO.priority = 0;
                            // Holding activation back keeps the black screen up while progress is
                            // shown; Unity holds async progress at 0.9 until activation is
                            // allowed.
                            AO.allowSceneActivation = false;
                        }
                        else
                        {
                            Application.LoadLevel(SceneName);
                        }
                        ChangeSceneFlg = true;
                        load_effect.SetActive(true);
                    }
                    else
                    {
						if(AO!=null &&!AO.isDone)
						{
							// Example: a progress of 0.5 shows 61%, and any progress of 0.89 or
							// more is capped at 100.
							float percent = AO.progress*100 + 11;
							if(percent > 100)
							{
								percent = 100;	
							}
	                        per_text.text = load_text + "..." + (int)percent + "%";	
						}

                        if (AO.progress >= 0.9f)
                        {
                            per_text.text = load_text + "..." + 100 + "%";
                            AO.allowSceneActivation = true;
                        }

                    }
                }
            }
        }
        if (load_effect != null && load_effect.activeSelf)
        {
            load_effect.transform.Rotate(0.0f, 0.0f, 5.0f);
        }

        FadeSprite.color = new Color(1.0f, 1.0f, 1.0f, Alpha);
        per_text.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, Alpha);
    }

    public void StartFade(string scene_name, float wait_time = 0f)
    {
        gameObject.SetActive(true);
        State = STATE_FADE_BLACK;
        SceneName = scene_name;
        WaitTime = wait_time;

    }
}

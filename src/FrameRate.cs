/*
 * Shows frames per second as text, averaging over windows of at least half a second of real time.
 * The figure therefore refreshes about twice a second.
 */
using UnityEngine;

/// <summary>
/// フレームレート計測コンポーネント
/// </summary>
public class FrameRate : MonoBehaviour {
    private const float UPDATE_INTERVAL = 0.5f;

    private TextMeshObject text;

    private int frameCount;
    private float fps;
    private float oldTime;


	// Use this for initialization
	void Start () {
        text = GetComponent<TextMeshObject>();
        frameCount = 0;
        fps = 0.0f;
        oldTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
        // realtimeSinceStartup keeps running when timeScale is 0, so the meter still updates while
        // paused.
        float time = Time.realtimeSinceStartup - oldTime;

        if (UPDATE_INTERVAL <= time) {
            fps = frameCount / time;
            text.text = "FPS:" + fps.ToString("F2");
            oldTime = Time.realtimeSinceStartup;
            frameCount = 0;
        }

        // Counted after the check, so the closing frame opens the next window; for example, 30
        // frames over 0.5 s shows 60.00.
        ++frameCount;
	}
}

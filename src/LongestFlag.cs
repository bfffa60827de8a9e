using UnityEngine;

/// <summary>
/// Marks the stored longest distance; hidden in the ex and easy modes.
/// </summary>
public class LongestFlag : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				if (Define.GAME_MODE == Define.DEFINE_NORMAL_MODE) {
						// With no saved record it goes to x -100.
						gameObject.transform.position = new Vector3 (PlayerPrefs.GetFloat ("LongestRecord", -100.0f), gameObject.transform.position.y, gameObject.transform.position.z);		
				} else if (Define.GAME_MODE == Define.DEFINE_EASY_MODE) {
						gameObject.SetActive (false);
				} else if (Define.GAME_MODE == Define.DEFINE_EX_MODE) {
						gameObject.SetActive (false);		
				} else {
						gameObject.transform.position = new Vector3 (PlayerPrefs.GetFloat ("LongestRecord", -100.0f), gameObject.transform.position.y, gameObject.transform.position.z);		
				}
		
		}
}

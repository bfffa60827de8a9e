using UnityEngine;

/// <summary>
/// Marks the stored longest distance; hidden in modes 1 and 2.
/// </summary>
public class LongestFlag : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				if (Define.GAME_MODE == 0) {
						// With no saved record it goes to x -100.
						gameObject.transform.position = new Vector3 (PlayerPrefs.GetFloat ("LongestRecord", -100.0f), gameObject.transform.position.y, gameObject.transform.position.z);		
				} else if (Define.GAME_MODE == 2) {
						gameObject.SetActive (false);
				} else if (Define.GAME_MODE == 1) {
						gameObject.SetActive (false);		
				} else {
						gameObject.transform.position = new Vector3 (PlayerPrefs.GetFloat ("LongestRecord", -100.0f), gameObject.transform.position.y, gameObject.transform.position.z);		
				}
		
		}
}

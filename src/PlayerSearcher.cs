/*
 * Trigger on a child object that, on first contact with the Player tag, sends the configured
 * message name to its parent and then stops detecting. With Resetflg set, a coroutine re-arms it
 * after ResetTime seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerSearcher : MonoBehaviour
{
	private GameObject parent;
	private bool Detectionflg = true;
	public string sendmessage;
	public bool Resetflg;
	public float ResetTime;
		// Use this for initialization
		void Start ()
		{
				// The object needs a parent; on a root object, parent is null and this throws.
				parent = gameObject.transform.parent.gameObject;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	
		void OnTriggerStay (Collider collider)
		{
				if (collider.gameObject.tag == "Player" && Detectionflg == true) {
						if (sendmessage != null) {
								parent.SendMessage (sendmessage);
						}
						if (Resetflg == true) {
								// Started by name, so the string must match the coroutine's method
								// name.
								StartCoroutine ("Reset");
						}
						// Cleared in the same call, so staying inside the trigger fires once per
						// arming, not every physics step.
						Detectionflg = false;
			
				}
		}
	
		private IEnumerator Reset ()
		{
				yield return new WaitForSeconds (ResetTime);
				Detectionflg = true;
				yield break;
		}
}

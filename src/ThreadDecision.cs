/*
 * Keeps a box trigger spanning the thread. Whenever the thread's local y changes, the box is
 * resized to that height and centred halfway; for example, y 40 gives a 40-high box at 20. A
 * Player entering the box makes the thread retract and turns on gravity for the target. If the
 * thread is gone, this object removes itself.
 */
using UnityEngine;

public class ThreadDecision : MonoBehaviour {
	public GameObject spider;
	public Thread collider;
	Vector3 max;
	Vector3 min;
	Vector3 average;
	BoxCollider box;
	public Rigidbody target;
	// Use this for initialization
	void Start () {
		box = this.gameObject.GetComponent<BoxCollider> ();
		max = collider.gameObject.transform.localPosition;
		min = spider.transform.localPosition;
		average.y = max.y - min.y;
		this.gameObject.transform.localPosition = average;
	}
	
	// Update is called once per frame
	void Update () {
		if (collider == null) {
			Destroy(this.gameObject);
		}else{
			Vector3 col = collider.gameObject.transform.localPosition;
			if(col.y != max.y){
				max = col;
				if(max.y != 0){  
					average.y = max.y/2; 
				}else{
					average.y = 0;
				}
				box.size = new Vector3(2.0f,max.y,2.0f);
				this.gameObject.transform.localPosition = average;
			}
		}
	}
	void OnTriggerEnter (Collider trigger) {
		if (trigger.gameObject.tag == "Player"&& target!= null) {
			collider.returnflg =true;
			target.useGravity =true;
		}
	}
}

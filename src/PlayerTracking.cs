using UnityEngine;

public class PlayerTracking : MonoBehaviour {
    public Player player;
	// Update is called once per frame
	void Update () {

        // Copies the player's position every frame, with no offset.
        transform.position = player.gameObject.transform.position;
    }
}

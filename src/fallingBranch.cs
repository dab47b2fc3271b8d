/*
 * When an object tagged Player enters this trigger, reports a branch death to the BirdMovement on
 * the GameManager object.
 */
using UnityEngine;

public class fallingBranch : MonoBehaviour {
	
	private BirdMovement activeDead;
	
	void Awake() {
		activeDead 					= GameObject.Find("GameManager").GetComponent<BirdMovement>();	
	}
	
	void OnTriggerEnter2D (Collider2D col) {
		
		if (col.tag == "Player") {
			activeDead.DeadDropBranch ();
			Debug.Log("falling");		
		}
	}
	
	
}

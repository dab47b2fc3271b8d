/*
 * Same as the branch-death trigger, but reports to the BirdMovementEndless component instead.
 */
using UnityEngine;

public class fallingBranchEndless : MonoBehaviour {
	private BirdMovementEndless activeDead;

	void Awake() {
		activeDead 					= GameObject.Find("GameManager").GetComponent<BirdMovementEndless>();	
	}



	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player") {
			activeDead.DeadDropBranch ();
			Debug.Log("falling");		
		}
	}
}

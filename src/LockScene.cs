/*
 * Shows or hides a lock panel: it starts hidden, and two public handlers turn it on and off.
 */
using UnityEngine;

public class LockScene : MonoBehaviour {
	public GameObject panelLock;

	
	// Use this for initialization
	void Start () {
		panelLock.SetActive(false);
	}
	public void LockStageDown(){
		panelLock.SetActive(true);
	}
	public void LockStageUp(){
		panelLock.SetActive(false);
	}
		
}

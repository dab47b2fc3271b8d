using UnityEngine;

public class ClickEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void ClickSound () {
		// Enabling an AudioSource with play on awake set starts its sound.
		GameObject.Find ("StageManager").GetComponent<AudioSource> ().enabled = true;
	}
}

using UnityEngine;

public class ClickEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void ClickSound () {
		// Enabling an AudioSource with play on awake set starts its sound; Play replays it on later clicks.
		AudioSource source = GameObject.Find ("StageManager").GetComponent<AudioSource> ();
		source.enabled = true;
		source.Play ();
	}
}

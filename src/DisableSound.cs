/*
 * Mutes audio while the app is paused by disabling this object's AudioListener, and restores it on
 * resume.
 */
using UnityEngine;

public class DisableSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			GetComponent<AudioListener> ().enabled = false;
		}
		else
		{
			GetComponent<AudioListener> ().enabled = true;
		}
	}
}

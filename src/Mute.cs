/*
 * A click toggles global audio pause, swaps which of two button images is shown, and increments a
 * click counter stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mute : MonoBehaviour {
	public int ima;
	public Image muteButton;
	public Image soundButton;
	public bool CanMute;
	bool boolean = false;
	AudioSource audio;
	// Use this for initialization
	void Start () {
		// CanMute is reset to true on every Start, so the icons and pause state assume sound is on
		// whenever this object loads.
		CanMute = true;
		audio = GetComponent<AudioSource>();
	}

	public void OnMouseDown()
	{
		// The counter is read, incremented and saved on every click, whichever way the toggle
		// goes. GetInt returns 0 when the key is missing.
		ima = PlayerPrefs.GetInt ("ima");
		ima +=1;
		Debug.Log("imaa = " + ima);
		if( CanMute == true)
		{
			CanMute = false;
			muteButton.enabled = true;
			soundButton.enabled = false;
			AudioListener.pause = true;
			
		}else{
			CanMute = true;
			muteButton.enabled = false;
			soundButton.enabled = true;
			AudioListener.pause = false;
			
		}
		PlayerPrefs.SetInt("ima", ima);
	}
	// Update is called once per frame
	void Update () {
		
	}
}

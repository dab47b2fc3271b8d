/*
 * Pauses and resumes play by setting Time.timeScale and switching between the pause panel and the
 * left and right control buttons. The score panel stays hidden in both states.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
	GameObject leftButton;
	GameObject rightButton;
	GameObject panelPause;
	GameObject panelScore;

	void Awake () {
		// GameObject.Find returns only active objects, so all four objects must be active when
		// Awake runs. Start then hides the panels.
		leftButton					= GameObject.Find("ButtonLeft");	
		rightButton					= GameObject.Find("ButtonRight");	
		panelScore					= GameObject.Find("PanelScore");	
		panelPause					= GameObject.Find("PanelPause");	
	}

	// Use this for initialization
	void Start () {
		panelPause.SetActive(false);
		panelScore.SetActive(false);
	}
	public void PausePause () {
		panelPause.SetActive(true);
		leftButton.SetActive(false);
		rightButton.SetActive(false);
		panelScore.SetActive(false);
		// A time scale of 0 freezes physics and anything driven by scaled deltaTime until
		// PlayPause sets it back to 1.
		Time.timeScale = 0f;
		
	}
	public void PlayPause(){
		Time.timeScale = 1f;
		panelPause.SetActive(false);	
		leftButton.SetActive(true);	
		rightButton.SetActive(true);
		panelScore.SetActive(false);
	}
}

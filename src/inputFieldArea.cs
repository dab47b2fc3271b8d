/*
 * Handles the first-run name prompt on the InputField it is attached to. Start hides the play
 * button and the title and fills the field with the saved name. confirmName saves the field's
 * text, closes the prompt and reveals play and the title.
 */
using UnityEngine;
using UnityEngine.UI;

public class inputFieldArea : MonoBehaviour {
	
	GameObject confirmButton;
	GameObject playButton;
	GameObject panelConfirmName;
	GameObject title;

	string playerName = string.Empty;
	void Awake () {
		confirmButton						= GameObject.Find("ConfirmButton");	
		playButton							= GameObject.Find("Play");	
		panelConfirmName 					= GameObject.Find("PanelInputField");				
		title								= GameObject.Find("title");				
	}
	void Start () {
		playButton.SetActive(false);
		title.SetActive (false);
		// GetString returns an empty string when no name has been saved, so the field starts
		// blank.
		playerName = PlayerPrefs.GetString("playerName");
		this.gameObject.GetComponent<InputField>().text = playerName;
	}

	void Update () {
		// The saved name is logged on every frame.
		Debug.Log("charactername" + PlayerPrefs.GetString("playerName"));
	}

	public void confirmName(){
		// The name is written before the panels change, so the later play flow can read it from
		// PlayerPrefs.
		PlayerPrefs.SetString("playerName", this.gameObject.GetComponent<InputField>().text);
		panelConfirmName.SetActive(false);	
		playButton.SetActive(true);		
		title.SetActive (true);

	}

}

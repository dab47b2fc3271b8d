/*
 * Handlers for menu and in-game buttons. Most play the click sound when its object exists, may
 * show an interstitial ad, and load a scene by name or by build index. ShowAdMob pauses game time
 * while an ad shows. Replay and Setting restore normal time before loading, while the stage
 * loaders leave it as it was set. Update quits on Escape and mirrors a saved flag onto the
 * new-item sign.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonFunction : MonoBehaviour {
	private Image newSign;


	void Awake()
	{
		newSign = GameObject.Find ("newSign").GetComponent<Image> ();
	}

	// Use this for initialization
	void Start () {
		newSign.enabled = true;
	}

	//Restart Game Function
	public void Replay()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		// Set after ShowAdMob, so the reloaded scene runs at normal speed even when the ad paused
		// time.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	//setting out game Function
	public void Setting()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Time.timeScale = 1;
		Application.LoadLevel ("World1");
	}

	//load game stage
	public void LoadStage1()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		// No timeScale reset here, so a pause set by ShowAdMob carries into the loaded stage.
		Application.LoadLevel ("Level1.1");
	}

	public void LoadStage2()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level1.2");
	}
		
	public void LoadStage3()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level1.3");
	}

	public void LoadStage4()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level1.4");
	}

	public void LoadStage5()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level1.5");
	}

	public void LoadStage6()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level1.6");
	}

	public void LoadStage7()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level1.7");
	}

	public void LoadStage8()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level1.8");
	}

	public void LoadStage9()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level1.9");
	}

	public void LoadStage10()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level2.1");
	}

	public void LoadStage11()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level2.2");
	}

	public void LoadStage12()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level2.3");
	}

	public void LoadStage13()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level2.4");
	}

	public void LoadLevel14()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level2.5");
	}

	public void LoadLevel15()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level2.6");
	}

	public void LoadLevel16()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level2.7");
	}

	public void LoadLevel17()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level2.8");
	}

	public void LoadLevel18()
	{
		PlayAudioEffect ();
		ShowAdMob ();
		Application.LoadLevel ("Level2.9");
	}

	//back to avctivity of stage selection
	public void Stage_Level_Menu()
	{
		PlayAudioEffect ();
		Application.LoadLevel ("World1");
	}

	//return main menu
	public void ReturnMainMenu()
	{
		// Returning to the menu tries an ad only from build index 16.
		if (Application.loadedLevel == 16)
		{
			ShowAdMob ();
		}
		Time.timeScale = 1;
		Application.LoadLevel ("mainMenu");
	}
		
	// Update is called once per frame
	void Update () 
	{
		//close application when esc press
		if (Input.GetKey (KeyCode.Escape)) {
			// GetKey is true for every frame the key is held. Quit has no effect in the editor.
			Application.Quit ();
		}
		//decrement "new sign"
		if (PlayerPrefs.GetInt ("newSign") == 1)
		{
			//disable "new sign" in main menu
			newSign.enabled = false;
		}
		else
		{
			// Checked every frame, so the saved flag overrides the enable done in Start.
			newSign.enabled = true;
		}
	}

	//Loadlevelendless
	public void EndlessStage()
	{
		Application.LoadLevel ("EndlessLevel");
	}

	//Show AdMob
	void ShowAdMob()
	{
		if (GameObject.Find ("GameManager")) 
		{
			// Build indices 3 to 20 read ShowMob from BirdMovement on GameManager, and index 22
			// reads it from BirdMotionEndless on BirdCharacter. An ad needs ShowMob true and an ad
			// manager object in the scene.
			if (Application.loadedLevel > 2 && Application.loadedLevel < 21) 
			{
				if (GameObject.Find ("GameManager").GetComponent<BirdMovement> ().ShowMob == true && GameObject.Find ("AdmobManager")) 
				{
					//disable
					Time.timeScale = 0;
					GoogleMobileAdsManager.Instance.ShowInterstitial ();
				}
			}
			//endless
			if (Application.loadedLevel == 22) 
			{
				if (GameObject.Find ("BirdCharacter").GetComponent<BirdMotionEndless> ().ShowMob == true && GameObject.Find ("AdmobManager")) 
				{
					//disable
					Time.timeScale = 0;
					GoogleMobileAdsManager.Instance.ShowInterstitial ();
				}
			}
		}
	}

	//Play Sound in Button
	void PlayAudioEffect()
	{
		// The click sound is skipped when no GameLoadObject is in the scene.
		if (GameObject.Find ("GameLoadObject"))
		{
			GameObject.Find ("GameLoadObject").GetComponent<AudioSource> ().Play ();
		}
	}
}

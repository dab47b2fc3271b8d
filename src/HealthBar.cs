/*
 * Drives a countdown bar. Health runs from 0 to 100, is drawn as an image fill, drains while the
 * stage runs and rises through AddHealth. Each frame, Update sets one to three stars from the
 * fill, shows the time-up panel when the fill is empty, and starts the drain once beginStage is
 * set. StoreScore keeps the best fill per stage name in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour {

	private Image lifeBar;
	private Image scoreStarLeft;
	private Image scoreStarCenter;
	private Image scoreStarRight;

	public string stageName;
	private GameObject pauseButton;
	//image panel end
	private GameObject panelTimeUp;
	private GameObject panelStageClear;
	private GameObject deadBird;
	private GameObject healthBar;

	public float Health;
	public float valueAdd;
	public float valueMinus;
	public float amount;
	public bool check;
	public bool beginStage;
	private int count;

	void Awake()
	{
		lifeBar = GameObject.Find ("Image").GetComponent<Image>();
		scoreStarLeft = GameObject.Find ("StarLeft").GetComponent<Image>();
		scoreStarCenter = GameObject.Find ("StarCenter").GetComponent<Image>();
		scoreStarRight = GameObject.Find ("StarRight").GetComponent<Image>();
		pauseButton = GameObject.Find ("PauseButton");
		panelTimeUp = GameObject.Find ("PanelTimeUp");
		panelStageClear = GameObject.Find ("PanelStageClear");
		deadBird = GameObject.Find ("BirdCharacter");
		healthBar = GameObject.Find ("HealthBar");

	}

	// Use this for initialization
	void Start () 
	{
		scoreStarLeft.enabled = false;
		scoreStarCenter.enabled = false;
		scoreStarRight.enabled = false;
		check = true;
		//set Max Health to 100%
		Health = 100f;
		//Fill up bar
		lifeBar.fillAmount = 1;
		//turn off
		panelStageClear.SetActive(false);
		panelTimeUp.SetActive(false);
		Time.timeScale = 1.0f;
		AddHealth ();
	}

	void Update()
	{
		//close application when esc press
		if (Input.GetKey (KeyCode.Escape))
		{
			Application.LoadLevel ("World1");
		}

		//Score Star
		if (lifeBar.fillAmount > 0 && lifeBar.fillAmount < 0.33)
		{
			//active left star
			scoreStarLeft.enabled = true;
			scoreStarCenter.enabled = false;
			scoreStarRight.enabled = false;
		}
		else if (lifeBar.fillAmount > 0.33 && lifeBar.fillAmount < 0.66)
		{
			//active left and center star
			scoreStarLeft.enabled = true;
			scoreStarCenter.enabled = true;
			scoreStarRight.enabled = false;
		}
		else if (lifeBar.fillAmount > 0.66 && lifeBar.fillAmount <= 1.00)
		{
			//active all star
			scoreStarLeft.enabled = true;
			scoreStarCenter.enabled = true;
			scoreStarRight.enabled = true;
		}

		//case dead when time up
		else if (lifeBar.fillAmount <= 0)
		{
			// Reached only when the fill is at or below 0, and repeated every frame while it stays
			// there.
			pauseButton.SetActive(false);
			panelTimeUp.SetActive(true);
			healthBar.SetActive (false);
			deadBird.GetComponent<BirdMotion>().CheckDead();
		}
		//Start count down when click
		if (beginStage)
		{
			StartCoroutine (PlayTimer ());
		}
		// The star and time-up checks above read last frame's fill, and this line applies the
		// current Health. A fill of exactly 0.33 or 0.66 matches no band, so the stars stay as
		// they were.
		lifeBar.fillAmount = Health/100f;
		amount = lifeBar.fillAmount;
	}

	//ADD & MIN HEALTH
	public void AddHealth ()
	{
		//limit health bar to 100%
		if(Health >= 98)
		{
			Health = Health;
		}
		else
		{
			// Health at 98 or above blocks the add. Below that, the full valueAdd is added, so 97
			// plus 5 gives 102, and the fill clamps at 1.
			Health += valueAdd;
			lifeBar.fillAmount = Health/100f;
		}

	}

	/// <summary>
	/// Update starts a new copy every frame, but count lets only one copy subtract per 0.1 s wait.
	/// With valueMinus 1, the bar loses about 10 per second and empties from 100 in roughly 10 s.
	/// Clearing check stops the drain.
	/// </summary>
	IEnumerator PlayTimer ()
	{
		if (check)
		{
			count ++;
			if (count <= 1) 
			{
				Health -= valueMinus;
				yield return new WaitForSeconds (0.1f);
				count = 0;
			}
		}
	}

	public void StoreScore()
	{
		// With no saved key, 0 is the value to beat, so any positive fill is saved. A lower fill
		// never replaces a higher one.
		float decideValue = 0;
		//get stage name
		if (PlayerPrefs.HasKey (stageName))
		{
			decideValue = PlayerPrefs.GetFloat (stageName);
		}
		if (amount > decideValue) 
		{
			PlayerPrefs.SetFloat (stageName, amount);
		}
	}
}

/*
 * Runs an endless-mode health bar in which Health drains while beginStage is set, AddHealth
 * refills it, and each frame the bar fill becomes Health/100. An empty bar hides the pause button
 * and the bar and calls the bird's CheckDead. StoreScore keeps the best fill for each stage in
 * PlayerPrefs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HealthBarEndless : MonoBehaviour
{
	private void Awake()
	{
		this.lifeBar = GameObject.Find("Image").GetComponent<Image>();
		this.pauseButton = GameObject.Find("PauseButton");
		this.deadBird = GameObject.Find("BirdCharacter");
		this.healthBar = GameObject.Find("HealthBar");
	}

	private void Start()
	{
		this.check = true;
		this.Health = 100f;
		this.lifeBar.fillAmount = 1f;
		Time.timeScale = 1f;
		this.AddHealth();
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("World1");
		}
		if (this.lifeBar.fillAmount <= 0f)
		{
			this.pauseButton.SetActive(false);
			this.healthBar.SetActive(false);
			this.deadBird.GetComponent<BirdMotionEndless>().CheckDead();
		}
		if (this.beginStage)
		{
			// This starts a coroutine every frame, but count lets only one of them subtract
			// valueMinus until its 0.1 s wait resets the count. Health therefore drops by about
			// valueMinus every 0.1 s.
			base.StartCoroutine(this.PlayTimer());
		}
		this.lifeBar.fillAmount = this.Health / 100f;
		this.amount = this.lifeBar.fillAmount;
	}

	public void AddHealth()
	{
		// Below 98 the full valueAdd is added, so 95 plus 10 gives 105.
		if (this.Health >= 98f)
		{
			this.Health = this.Health;
		}
		else
		{
			this.Health += this.valueAdd;
			this.lifeBar.fillAmount = this.Health / 100f;
		}
	}

	private IEnumerator PlayTimer()
	{
		if (this.check)
		{
			this.count++;
			if (this.count <= 1)
			{
				this.Health -= this.valueMinus;
				yield return new WaitForSeconds(0.1f);
				this.count = 0;
			}
		}
		yield break;
	}

	public void StoreScore()
	{
		float bestAmount = 0f;
		if (PlayerPrefs.HasKey(this.stageName))
		{
			bestAmount = PlayerPrefs.GetFloat(this.stageName);
		}
		// When the key is missing, any fill above 0 becomes the stored best.
		if (this.amount > bestAmount)
		{
			PlayerPrefs.SetFloat(this.stageName, this.amount);
		}
	}

	private Image lifeBar;

	public string stageName;

	private GameObject pauseButton;

	private GameObject deadBird;

	private GameObject healthBar;

	public float Health;

	public float valueAdd;

	public float valueMinus;

	public float amount;

	public bool check;

	public bool beginStage;

	private int count;
}

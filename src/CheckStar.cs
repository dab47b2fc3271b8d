using UnityEngine;

/// <summary>
/// Shows one star of a stage's saved result; StarLevel 1 to 3 is its place, and it shows when the
/// score band reaches it.
/// </summary>
public class CheckStar : MonoBehaviour {
	public string StageName;
	public int StarLevel;
	private float finalScore;

	// Use this for initialization
	void Start () 
	{
		finalScore = PlayerPrefs.GetFloat(StageName);
		//disable at first
		gameObject.SetActive(false);
		//Check Star
		StarScore();
	}

	private void StarScore()
	{
		// Bands: under 0.33 one star, under 0.66 two, up to 1 three. Exactly 0.33, 0.66 or 0
		// shows none.
		if (finalScore > 0 && finalScore <  0.33)
		{
			if (StarLevel == 1)
			{
				//active left star
				gameObject.SetActive(true);
			}
		}
		else if (finalScore > 0.33 && finalScore < 0.66)
		{
			if (StarLevel == 1)
			{
				//active left and center star
				gameObject.SetActive(true);
			}
			if (StarLevel == 2)
			{
				//active center star
				gameObject.SetActive(true);
			}
		}
		else if (finalScore > 0.66 && finalScore <= 1)
		{
			if (StarLevel == 1)
			{
				//active left and center star
				gameObject.SetActive(true);
			}
			if (StarLevel == 2)
			{
				//active center star
				gameObject.SetActive(true);
			}
			if (StarLevel == 3)
			{
				//active right star
				gameObject.SetActive(true);
			}
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

public class ScoreAdding : MonoBehaviour{
	public static int score;
	private Text scoreText;
	void Awake (){
		scoreText = GetComponent<Text>();
		// Resets the shared static score whenever a scene with this label loads.
		score = 0; 
	}

	// Update is called once per frame
	void Update () {
		scoreText.text = string.Empty + score;
	}
}

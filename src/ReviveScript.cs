/*
 * Controls a revive panel and a game-over panel, which both start hidden. ReviveAppear shows the
 * revive panel, and reviveBuy checks the static score against 100.
 */
using UnityEngine;

public class ReviveScript : MonoBehaviour {

	public GameObject revivePanel;
	public GameObject gameOverPanel;
	public static bool reviveAgain;


	public static ReviveScript playerDie = null;

	void Start(){
		revivePanel.SetActive (false);
		gameOverPanel.SetActive (false);  



	}


	public void ReviveAppear(){
		revivePanel.SetActive (true);
	}

	
	public void reviveBuy(){
		Debug.Log ("check");
		if (ScoreAdding.score >= 100) {
				Debug.Log("checkCoin");
		}
	}
}

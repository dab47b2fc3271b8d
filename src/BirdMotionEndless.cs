using UnityEngine;

/// <summary>
/// BirdMotion for the endless tower; a dead bird lets the next button show an interstitial.
/// </summary>
public class BirdMotionEndless : BirdMotion {

	public bool ShowMob;

	public void BirdMovement(BIRD_POSITION_ENDLESS birdPosition){
		// Both position enums list LEFT, RIGHT, NONE in the same order.
		BirdMovement((BIRD_POSITION)birdPosition);
	}

	public new void CheckDead(){
		base.CheckDead();
		ShowMob = true;
	}
}

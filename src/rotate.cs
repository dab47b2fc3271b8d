/*
 * Plays LeanTween effects on a bonus panel and on a bonus text, each lasting 5 seconds.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
	
	public GameObject BonusText;
	public GameObject BonusPanel;
	void Start () {
	}	
	public void RotateItSelf(){

		// The panel makes one full 360-degree turn around the z axis. At the same time it bounces
		// up to 1.2 scale and slides to this object's x position.
		LeanTween.rotateAround(BonusPanel,Vector3.forward,360,5f);
		LeanTween.scale (BonusPanel, new Vector3(1.2f,1.2f,1.2f), 5f).setEase(LeanTweenType.easeOutBounce);
		LeanTween.moveX (BonusPanel, gameObject.transform.position.x, 5f).setEase(LeanTweenType.easeOutBounce);	
	}
	public void ScaleItSelf(){
		LeanTween.scale (BonusText, new Vector3(1.2f,1.2f,1.2f), 5f).setEase(LeanTweenType.easeOutBounce);
		LeanTween.moveX (BonusText, BonusText.transform.position.x, 5f).setEase(LeanTweenType.easeOutBounce);	
	}
}

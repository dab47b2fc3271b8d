/*
 * Turns horizontal touch swipes into paging between two world-select pages.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

//Direction of the last swipe
public enum Swipe {None, Left, Right};

/// <summary>
/// A long enough, mostly sideways swipe tweens both backgrounds by 13.51 world units and both world
/// panels by 450 anchored units. The current positions bound the move, so only two pages are
/// reachable. After any swipe past the length threshold, the component turns itself off and ignores
/// input for one second. That outlasts the 0.6-second tweens.
/// </summary>
public class swipeFunction : MonoBehaviour {

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Vector3 tempPos;
	private bool swipeLeft;		
	private bool swipeRight;			
	public bool tweenEffect;

	public static Swipe swipeDirection = Swipe.None;
	private RectTransform world1;
	private RectTransform world2;
	private GameObject background1;
	private GameObject background2;

	private swipeFunction cameraOri;
	
	private Image newSign;

	/// <summary>
	/// This is measured in screen pixels, from where the touch began to where it ended.
	/// </summary>
	public float minSwipeLength = 200f;
	void Awake () {
		world1								= GameObject.Find("world1").GetComponent<RectTransform>();
		world2								= GameObject.Find("world2").GetComponent<RectTransform>();
		background1							= GameObject.Find("background1");
		background2							= GameObject.Find("background2");
		cameraOri							= GetComponent<swipeFunction>();
		newSign								= GameObject.Find("newSign").GetComponent<Image>();
	}

	// Use this for initialization
	void Start () {
		tweenEffect = true;
	}
	
	// Update is called once per frame
	void Update () {

		// Only the first touch is read.
		if(tweenEffect == true && Input.touches.Length > 0){
			Touch t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Began){
				firstPressPos = t.position;
			}

			if(t.phase == TouchPhase.Ended){
				secondPressPos = t.position;
				currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				
				// A swipe that is too short clears the direction and returns before the lockout,
				// so the player can retry at once.
				if(currentSwipe.magnitude < minSwipeLength){
					swipeDirection = Swipe.None; 
					return;
				}
				
				currentSwipe.Normalize();
				// After normalizing, |y| < 0.5 keeps swipes within 30 degrees of horizontal. For
				// example, a delta of (-300, 100) has a length of 316, which is above 200. It
				// normalizes to (-0.95, 0.32), which counts as a left swipe.
				if(currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f){
					if (background1.transform.position.x > -13.51f){

					// Paging left requires world1 to be above -450, so it works only from the
					// first page at x 0.
					if(world1.anchoredPosition.x > -450){
						swipeDirection = Swipe.Left;
						LeanTween.move(background1, background1.transform.position + new Vector3(-13.51f,0,0), 0.6f);
						LeanTween.move(background2, background2.transform.position + new Vector3(-13.51f,0,0), 0.6f);
						
						LeanTween.move(world1, world1.anchoredPosition + new Vector2(-450,0), 0.5f);
						LeanTween.move(world2, world2.anchoredPosition + new Vector2(-450,0), 0.5f);
						// Reaching the second page stores the newSign flag.
						PlayerPrefs.SetInt("newSign", 1);
					} 
				}}

				if(currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f){
					if (background1.transform.position.x < 0){	
					// Paging right requires world1 to be below 0, so it works only from the second
					// page and returns it to 0.
					if(world1.anchoredPosition.x < 0){
						swipeDirection = Swipe.Right;


						LeanTween.move(background1, background1.transform.position + new Vector3(13.51f,0,0), 0.6f);
						LeanTween.move(background2, background2.transform.position + new Vector3(13.51f,0,0), 0.6f);

						LeanTween.move(world1, world1.anchoredPosition + new Vector2(450,0), 0.5f);
						LeanTween.move(world2, world2.anchoredPosition + new Vector2(450,0), 0.5f);
					} 
					}
				}
				// A vertical swipe past the length threshold also reaches this point, so it
				// triggers the one-second lockout too.
				tweenEffect = false;
				// cameraOri is the swipeFunction component on this object. Disabling a component
				// stops its Update but not its coroutines, so tweenEffectDelay can still re-enable
				// it.
				cameraOri.enabled = false;
				StartCoroutine(tweenEffectDelay());
				
			}
		}
	}
	IEnumerator tweenEffectDelay()
	{
		Debug.Log("ggg");
		yield return new WaitForSeconds(1.0f);
		tweenEffect = true;
		cameraOri.enabled = true;

		swipeDirection = Swipe.None;
	}
}

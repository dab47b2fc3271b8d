/*
 * Fires one of two animator triggers at start, depending on the configured background name.
 */
using UnityEngine;

public class backgroundChange : MonoBehaviour {
	public string background;
	private Animator backgroundChangeAnim;


	// Use this for initialization
	void Start () {
		backgroundChangeAnim = GetComponent<Animator>();
		if (background == "forestBackground") {
			backgroundChangeAnim.SetTrigger ("forestTrigger");
		}else {
			backgroundChangeAnim.SetTrigger ("snowTrigger");
		}
	}
}

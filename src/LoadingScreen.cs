/*
 * Keeps one loading overlay alive across scene loads. The first instance survives through
 * DontDestroyOnLoad, and any later copy destroys itself in Awake. During a level load, Update
 * shows the overlay and the blocker each frame. After loading ends, a timer runs; once it passes
 * two seconds, the overlay is hidden, the blocker is turned off and the next sprite is picked for
 * the next load. The static show and hide methods reach the overlay through the surviving
 * instance.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LoadingScreen : MonoBehaviour {
	static LoadingScreen instance;
	GameObject loadingScreenImage;
	GameObject lImage;
	GameObject lText;

	float loadingTimer;
	bool activetime = false;
	public Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	int index;
	Transform loadingScreen;

	int second = 2;

	void Awake () {
		// These lookups run before the duplicate check, so a copy that is about to be destroyed
		// still searches the scene.
		loadingScreenImage		= GameObject.Find("ImageLS");
		lImage					= GameObject.Find("LoadingImage");
		lText					= GameObject.Find("LoadingText");
		if (instance) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad(this);
		}
	}
	void Start(){
		spriteRenderer = loadingScreenImage.GetComponent<SpriteRenderer>();
		loadingScreen = loadingScreenImage.transform;
		loadingScreen.localScale = new Vector3 (1.7f, 2.2f, 1f);
        float width = Screen.width;
        float height = Screen.height;
        // The logged value is height over width, for example 1920 / 1080 = 1.78 on a portrait
        // phone.
        float ratio = height / width;
        Debug.Log(ratio);        
	}
	void Update () {
		if (Application.isLoadingLevel) {
			show();
			if(GameObject.Find ("LoadingScreenBlocker")){
				GameObject.Find ("LoadingScreenBlocker").SetActive(true);
			}
			// Clearing activetime on every loading frame makes the timer in the else branch run
			// again once this load finishes.
			activetime = false;
		} else {
			// The timer has to exceed two seconds of unscaled frame time after loading stops. This
			// also happens once at startup, because activetime begins false.
			if (loadingTimer > second) {
				Debug.Log("loadingScreen");
				if(GameObject.Find ("LoadingScreenBlocker")){
					GameObject.Find ("LoadingScreenBlocker").SetActive(false);
				}
				hide();
				index ++;
				// The sprite index wraps around: with 3 sprites, index 2 becomes 3 and resets to
				// 0.
				if (index >= sprites.Length) {
					index = 0;
				}
				spriteRenderer.sprite = sprites [index];
				// Setting activetime stops the timer, so the hide-and-advance step runs once per
				// load.
				activetime = true;
				loadingTimer = 0;
			}
			if(activetime == false){
				loadingTimer += Time.deltaTime;
			}
		}
		
	}	
	
	public static void show () {
		// When no instance exists, the call returns without effect, so show and hide are safe to
		// call from scenes that lack the overlay.
		if (!InstanceExists ()) {
			return;	
		}
		instance.loadingScreenImage.SetActive(true);
		instance.lText.SetActive(true);
		instance.lImage.SetActive(true);
	}	
	
	public static void hide () {
		Debug.Log("hide loading screen");
		if (!InstanceExists ()) {
			return;	
		}
		instance.loadingScreenImage.SetActive(false);
		instance.lText.SetActive(false);
		instance.lImage.SetActive(false);
	}
	
	static bool InstanceExists () {
		if (!instance) {
			return false;	
		}
		return true;
	}
}

/*
 * Runs one stage of a tap game. The block prefabs are stacked into WoodBlock, and each left or
 * right tap moves the bird to that side and tests the bottom block for a branch on that same side.
 * enableClick gates taps: ClickFunction clears it, and a 0.15-second coroutine sets it again. Wait
 * also removes the bottom block and tests the next one. The broken block's tag picks a special
 * effect: gold, frozen, cherry (timed clearing while the bird glows) or a dropping branch.
 * Breaking the last block leads to the stage-clear panel, while DeadFunction and DeadDropBranch
 * show game-over panels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

//State of bird
public enum BIRD_POSITION {LEFT, RIGHT, NONE};

//Block position
public enum BLOCK_POSITION {LEFT, RIGHT, NONE};

public class BirdMovement : MonoBehaviour
{
	//Data
	// true id clicked and movemnet is done
	public bool enableClick;
	protected string currentLevel;
	/// <summary>
	/// Set by DeadFunction and DeadDropBranch; Wait reads it to choose between showing the dead
	/// bird and removing the block.
	/// </summary>
	public bool isDead;
	//To store all blocks in the stagessss
	public ArrayList WoodBlock=new ArrayList ();
	
	//Prefabs
	//Object array for spliced block
	public GameObject[] block;
	/// <summary>
	/// Falling-branch prefab; switchPosition moves and turns it before moveBranchBreak spawns a
	/// copy.
	/// </summary>
	public GameObject breakBranch;

	GameObject panelGameOverHitBranch;

	GameObject panelGameOverHitGold;
	GameObject panelGameOverHitWorm;

	GameObject panelGameOverDropBranch;
	
	GameObject panelScore;
	//Game object for Stages clear panel
	GameObject panelClearStage;
	//Game ocject for panel bonus 
	GameObject panelBonus;
	//Game object health bar
	GameObject healthBar;
	//Game object score value background
	GameObject ScoreValueBack;
	//Game object for bird animation
	GameObject bird;
	//Game object for pause button
	GameObject pauseButton;

	/// <summary>
	/// Found by the same name as buttonLeft, so tapLeft and buttonLeft are the same object, as are
	/// tapRight and buttonRight.
	/// </summary>
	GameObject tapLeft;

	GameObject tapRight;

	AudioSource woodSound;

	AudioSource goldWoodSound;
	GameObject buttonLeft;
	GameObject buttonRight;

	GameObject buttonLeftText;
	GameObject buttonRightText;

	/// <summary>
	/// Lets the last-block path in ClickFunction start bonusEnd only once, even if the final block
	/// is tapped again.
	/// </summary>
	bool bonusTriggered;


	Image alertSignal;

	HealthBar lifeBar;

	//To store next scene bad idea
	public string nextLevelName;
	public string currentLevelName;
	//Score of the game
	public int scoreValue;
	//current Block
	public int currentBlock;
	//General int vairable
	int i;
	//for generating ramdom branch
	int count;
	/// <summary>
	/// Lets buttonClicked hide the tap hints on the first tap only.
	/// </summary>
	bool closeTabImage;

	public bool ShowMob;
//check for cherry block
	public bool cherryCon;


	//manage the tutorial panel or the textbutton images
	bool showTutor;
	//Used when checking if the bird hit the branch
	public BIRD_POSITION globalBirdPosition;
	GameObject increaseOpacity;

	/// <summary>
	/// True from a cherry block until half a second after the cherry timer stops; while it is set,
	/// taps only move the bird and break nothing.
	/// </summary>
	bool glowBirdEffect;

	/// <summary>
	/// Holds the bottom block that cherryBlock removed on its last tick, so the next tick can
	/// destroy it after its break animation has had time to play.
	/// </summary>
	GameObject cherry;
	//Function run first time when program is executed
	void Awake ()
	{
		// GameObject.Find only returns active objects, so these panels must be active in the scene
		// until Start hides them.
		panelGameOverHitBranch = GameObject.Find ("PanelGameOverHitBranch");
		panelGameOverHitGold = GameObject.Find("PanelGameOverHitGold");
		panelGameOverHitWorm = GameObject.Find("PanelGameOverHitWorm");
		
		panelGameOverDropBranch = GameObject.Find("PanelGameOverDropBranch");
		tapLeft = GameObject.Find ("ButtonLeft");
		tapRight = GameObject.Find ("ButtonRight");
		panelScore = GameObject.Find ("PanelScore");
		panelClearStage = GameObject.Find ("PanelStageClear");
		panelBonus = GameObject.Find ("PanelBonus");
		healthBar = GameObject.Find ("HealthBar");
		ScoreValueBack = GameObject.Find ("scoreValueBack");
		bird = GameObject.Find ("BirdCharacter");
		pauseButton = GameObject.Find ("PauseButton");
		woodSound = GameObject.Find ("BreakWoodSound").GetComponent<AudioSource>();
		goldWoodSound =GameObject.Find ("BreakGoldSound").GetComponent<AudioSource>();

		buttonLeft = GameObject.Find ("ButtonLeft");
		buttonRight = GameObject.Find ("ButtonRight");
		buttonLeftText = GameObject.Find ("LeftText");
		buttonRightText = GameObject.Find ("RightText");

		increaseOpacity=GameObject.Find("IncreaseOpacity");
		alertSignal=GameObject.Find ("alertSign").GetComponent<Image>();

			// When an ad manager object exists, any old interstitial is destroyed and a fresh one
			// is requested for this stage.
			if(GameObject.Find("AdmobManager")){
			Debug.Log("Destroy and request");

			if(GoogleMobileAdsManager.Instance.interstitial != null)
				GoogleMobileAdsManager.Instance.interstitial.Destroy();
			GoogleMobileAdsManager.Instance.RequestInterstitial();
		}
	
	}
	/*
	 * Start() running first time when loaded
	 * */
	//Use this for initialization
	void Start ()
	{

		//disable alert button
		alertSignal.enabled=false;

		
		currentLevel = Application.loadedLevelName;
		//Enabling the click
		enableClick = true;
		//Setting Bird to be not dead
		isDead = false;
		
		//Getting the first block position
		currentBlock = 0;

		// Stacks one instance per prefab, two units apart and bottom first, so WoodBlock[0] is the
		// lowest block; with three prefabs they sit at y = 0, 2 and 4.
		for (i=0; i<block.Length; i++)
		{
			GameObject a = Instantiate (block [i], new Vector3 (0, i * 2, 0), transform.rotation);
			WoodBlock.Add (a);
		}

		lifeBar=	GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<HealthBar> ();

	
		panelGameOverHitBranch.SetActive (false);
		panelGameOverHitGold.SetActive(false);
		panelGameOverHitWorm.SetActive(false);

		panelGameOverDropBranch.SetActive(false);
		panelBonus.SetActive (false);
		panelClearStage.SetActive (false);
		tapLeft.SetActive (true);
		tapRight.SetActive (true);
		increaseOpacity.SetActive(false);


		// Scenes with a build index above 2 start with the tap hints already hidden.
		if (Application.loadedLevel > 2) {
			HideTabTextaImage();
			
		}

	

		
	}
	
	/*
	 *  Function for left right button
	 * */
	public void buttonClicked (string direction)
	{
		if (!closeTabImage) {
						HideTabTextaImage ();
			closeTabImage=true;
				}
		
		// Taps are ignored while the previous tap is still resolving or when the stack is empty;
		// the first accepted tap also starts the health bar's stage.
		if (enableClick && WoodBlock.Count > 0) {
			GameObject.Find ("Main Camera").GetComponent<HealthBar> ().beginStage = true;
			
			
			
			switch (direction) {
			case "left":
				globalBirdPosition=BIRD_POSITION.LEFT;
				
				
				// During the cherry glow a tap only moves the bird: no score, no hit test, and
				// enableClick stays true.
				if(glowBirdEffect){

					bird.GetComponent<BirdMotion>().BirdMovement(BIRD_POSITION.LEFT);
					return;
				}

				ClickFunction (BIRD_POSITION.LEFT);
				
				
				break;
				
			case "right":
				globalBirdPosition=BIRD_POSITION.RIGHT;

				if(glowBirdEffect){

					bird.GetComponent<BirdMotion>().BirdMovement(BIRD_POSITION.RIGHT);
					return;
				}

				ClickFunction (BIRD_POSITION.RIGHT);
				
				
				break;
				
			}
		
		}
		
	}

	void ClickFunction(BIRD_POSITION birdPosition){

		// Cleared here and set again by Wait, WaitGoldenBlock or WaitFinalBlock, so a second tap
		// cannot act on the same block.
		enableClick = false;
		// Score is added before the hit test, so a fatal tap still counts.
		ScoreAdding.score += scoreValue;
		
		bird.GetComponent<BirdMotion>().BirdMovement(birdPosition);
		
		GameObject blockToDestroy = (GameObject)WoodBlock[currentBlock];

		// The bird dies when it lands on the side where the bottom block has its branch.
		if (isHitBranch (globalBirdPosition, blockToDestroy.GetComponent<tile> ().block_position)) {
			DeadFunction();
			Debug.Log("Die DIe IDe");
			return;
		}

		bird.GetComponent<BirdMotion>().AttackBird();

		
		// With more than one block left, the tag picks the effect for the block being broken, and
		// the tile then handles its removal from WoodBlock.
		if (WoodBlock.Count > 1) {
			if (birdPosition==BIRD_POSITION.LEFT) {
				if(blockToDestroy.tag == "goldBlock"){
					goldWoodSound.Play ();
					
					
					StartCoroutine(WaitGoldenBlock());
					
				}else if(blockToDestroy.tag=="frozenBlockLeft"){

					bird.GetComponent<BirdMotion>().frozenBirdMotion();

				}else if(blockToDestroy.tag=="cherryBlockLeft"){

					// A cherry block runs cherryBlock every 0.3 seconds, and stopCherryBlock ends
					// that after three seconds.
					glowBirdEffect=true;
					cherryCon=true;
					bird.GetComponent<BirdMotion>().glowBird();
					Debug.Log("testCherry");
					InvokeRepeating("cherryBlock",0.3f,0.3f);
					StartCoroutine (stopCherryBlock());
					
				}
				else if(blockToDestroy.tag=="dropBranch"){

					branchBreakBlock();
				}
				
				else{
					
					woodSound.Play ();
				}
			} else {
				if(blockToDestroy.tag == "goldBlock"){
					goldWoodSound.Play ();
					
					
					StartCoroutine (WaitGoldenBlock ());
					
				}else if(blockToDestroy.tag=="frozenBlockRight"){
					bird.GetComponent<BirdMotion>().frozenBirdMotion();
				}else if(blockToDestroy.tag=="cherryBlockRight"){

					bird.GetComponent<BirdMotion>().glowBird();
					 glowBirdEffect=true;
					cherryCon=true ;

					Debug.Log("testCherry");
					InvokeRepeating("cherryBlock",0.3f,0.3f);
					StartCoroutine (stopCherryBlock());
				}else if(blockToDestroy.tag=="dropBranch"){
					
					branchBreakBlock();
				}
				
				else{
					
					woodSound.Play ();
				}
			}
		
			blockToDestroy.GetComponent<tile>().BlockDestroyChecking(WoodBlock);
		} else {
			// Last block: WaitFinalBlock re-enables taps, and only on the first pass bonusEnd
			// shows the clear panel three seconds later.
			blockToDestroy.GetComponent<tile>().finalBlock();
			woodSound.Play ();

			StartCoroutine(WaitFinalBlock());
			if(!bonusTriggered){
				lifeBar.enabled = true;
				panelScore.SetActive (true);
				panelBonus.SetActive (false);
				bonusTriggered=true;
				StartCoroutine (bonusEnd ());
			}
		}

		

	}
	/*
	 * Functions for checking whether bird is hit or not*/
	 bool isHitBranch (BIRD_POSITION bird_position,BLOCK_POSITION block_position)
	{
		// Compares the enums by number, which works because both declare LEFT, RIGHT and NONE in
		// the same order: bird LEFT (0) against block LEFT (0) is a hit, against block RIGHT (1)
		// it is not.
		if ((int)bird_position == (int)block_position) {
			return true;
		}
		return false;
	}
	
	/*
	 *  Function to destroy block with c0foroutine
	 * */
	public void waitDestroy ()
	{
		StartCoroutine (Wait ());
	}
	
	/*
	 *  Wait funciton for waiting 0.15 second
	 * */
	public IEnumerator Wait ()
	{
		yield return new WaitForSeconds (0.15f);
		enableClick = true;
		// A death recorded during the delay shows the dead bird and the overlay instead of
		// removing the block.
		if (isDead) {
			bird.GetComponent<BirdMotion> ().CheckDead ();
			increaseOpacity.SetActive(true);
			ShowMob=true;
		
		} else {
			// currentBlock is set to 0 in Start and never changed here, so the block being broken
			// is always the bottom of the stack at index 0.
			//Removing from AR
			WoodBlock.RemoveAt (currentBlock);
			
			// After the removal the next block has dropped to index 0; if its branch is on the
			// bird's current side, the bird now sits under it and dies at once.
			GameObject wblock = (GameObject)WoodBlock [currentBlock];
			if (isHitBranch (globalBirdPosition, wblock.GetComponent<tile> ().block_position)) {
				DeadFunction();
				Debug.Log("Die DIe IDe here");
			}
			else{
				bird.GetComponent<BirdMotion>().NormalBird();
			}

		
		}
	}

	IEnumerator bonusEnd(){

		// Three seconds after the final block, this stores the score, removes the final block,
		// shows the clear panel and hides the controls.
		yield return new WaitForSeconds(3.0f);
		GameObject finalBlock = GameObject.FindGameObjectWithTag("finalBlock");
		lifeBar.StoreScore();

		Destroy (finalBlock);
		panelClearStage.SetActive (true);
		panelScore.SetActive (false);
		lifeBar.check=false;
		pauseButton.SetActive (false);
		tapLeft.SetActive(false);
		tapRight.SetActive(false);
		ShowMob=true;

		// Stores 1 under both the current and the next level name in PlayerPrefs.
		PlayerPrefs.SetInt(currentLevelName,1);
		PlayerPrefs.SetInt(nextLevelName,1);
	}
	
	IEnumerator WaitFinalBlock(){
		
		// Same delay as Wait, but WoodBlock is left untouched.
		yield return new WaitForSeconds (0.15f);
		enableClick = true;
		bird.GetComponent<BirdMotion> ().NormalBird ();
	}
	
	
	IEnumerator WaitGoldenBlock()
	{
		yield return new WaitForSeconds (0.15f);
		enableClick = true;
		bird.GetComponent<BirdMotion> ().NormalBird ();
		
	}
	
	/// <summary>
	/// Each tick hides the buttons, adds health and one point, and clears the bottom block. With
	/// five blocks, one tick moves blocks 1 to 4 down and removes block 0, leaving four.
	/// </summary>
	void cherryBlock(){
		// The final block stays for the stage-clear path.
		if (cherryCon && WoodBlock.Count > 1) {
			
			buttonLeft.SetActive(false);
			buttonRight.SetActive(false);
			lifeBar.AddHealth();
			
			ScoreAdding.score++;

			// Destroys the block that moveCherryBlock removed on the previous tick, after its
			// break animation had one tick to play.
			Destroy(cherry);
			
			
			
			// Every block above the bottom one moves down a place; cherry is reused as the loop
			// variable, and moveCherryBlock sets it last.
			for(int c=1;c<=WoodBlock.Count-1;c++){
					
				
					
					cherry = (GameObject)WoodBlock [c];
					
					cherry.GetComponent<tile> ().moveDown ();
				Debug.Log("test");
					
			}
			
			moveCherryBlock();

		}

	}
	
	/// <summary>
	/// Removes the bottom block from WoodBlock. An animated block plays its break animation and
	/// loses its children now, and the next cherryBlock tick destroys the object itself.
	/// </summary>
	void moveCherryBlock(){
			
			cherry = (GameObject)WoodBlock [currentBlock];
			
			
			
			if(cherry.GetComponent<Animator>().enabled){
				
				cherry.GetComponent<Animator>().SetTrigger("break");
				int childs = cherry.transform.childCount;
				for (int i = childs - 1; i >= 0; i--)
				{
					
					Destroy(cherry.transform.GetChild(i).gameObject);
				}


			
				
			}else{
				
				Destroy(cherry);
			}	


			WoodBlock.RemoveAt(currentBlock);
	}
		
	
	
	/// <summary>
	/// CancelInvoke with no arguments stops every Invoke on this component, cherryBlock included.
	/// For the extra half second cherryCon stays set and the buttons stay hidden.
	/// </summary>
	IEnumerator stopCherryBlock(){
		
		yield return new WaitForSeconds (3.0f);
		CancelInvoke();
		yield return new WaitForSeconds (0.5f);
		glowBirdEffect=false;
		cherryCon=false;
		buttonLeft.SetActive(true);
		buttonRight.SetActive(true);
		
	}

	void branchBreakBlock(){

		GameObject block=(GameObject)WoodBlock[currentBlock];
		Debug.Log(block);
		Debug.Log("dropBranch");

		// Only schedules a falling branch; the block itself is still broken through
		// BlockDestroyChecking afterwards.
		switchPosition();
	

	}

	void switchPosition(){
		// The int form of Random.Range excludes its upper bound, so count is 1 or 2; this local
		// hides the field of the same name.
		int count=Random.Range (1, 3);
		
		switch (count) {
			
		case 1:

			if(count==1){

				alertSignal.enabled=true;
				// Case 1 puts the alert and the branch on the left at x -3.36, and case 2 mirrors
				// both to the right.
				alertSignal.rectTransform.anchoredPosition3D=new Vector2(-151f,160f);
				breakBranch.transform.position=new Vector3(-3.36f,14.47f,0f);
				breakBranch.transform.rotation=Quaternion.identity;
				StartCoroutine(moveBranchBreak());
				Debug.Log("case1");
				
			}
			break;
			
		case 2:
		case 3:
			if(count==2){
				alertSignal.enabled=true;
				alertSignal.rectTransform.anchoredPosition3D=new Vector2(151f,160f);
				breakBranch.transform.position=new Vector3(3.36f,14.47f,0f);
				breakBranch.transform.rotation=new Quaternion(0f,180f,0f,0f);
				StartCoroutine(moveBranchBreak());
				Debug.Log("case2");
				
			}
			break;
		
		}
	}
	
	
	IEnumerator moveBranchBreak(){
		// After the three-second warning, spawns a copy of breakBranch, which carries the position
		// and rotation switchPosition gave it, and hides the alert.
		yield return new WaitForSeconds (3.0f);
		
		Instantiate (breakBranch);
		alertSignal.enabled=false;

	}
	
	
	
	
	//////////Death Function//////////////////////////
	public void DeadFunction ()
	{	
		// Picks the game-over panel from the bottom block's tag; worm blocks also run their tile's
		// special effect on the bird's side, and any other tag shows no panel.
		GameObject blockToCheck = (GameObject)WoodBlock [currentBlock];
		if (blockToCheck.tag == "branchLeft" || blockToCheck.tag == "branchRight") {
			panelGameOverHitBranch.SetActive (true);
		} else if (blockToCheck.tag == "goldBlock") {
			//Hit gold block
			panelGameOverHitGold.SetActive (true);
		} else if (blockToCheck.tag == "wormLeftBlock") {
			//Hit worm block
			panelGameOverHitWorm.SetActive (true);
			blockToCheck.GetComponent<tile>().SpecialBlock(BIRD_POSITION.LEFT);
		}else if (blockToCheck.tag == "wormRightBlock") {
			//Hit worm block
			panelGameOverHitWorm.SetActive (true);
			blockToCheck.GetComponent<tile>().SpecialBlock(BIRD_POSITION.RIGHT);
		}
		// From here the death steps match DeadFunction's and DeadDropBranch's: sound, dead bird,
		// hidden HUD and controls, and the health bar check stopped.
		isDead = true;
		GetComponent<AudioSource> ().Play ();
		
		
		//Changing Bird rotation
		bird.GetComponent<BirdMotion> ().CheckDead ();
				
		healthBar.SetActive(false);
		panelScore.SetActive (false);

		tapLeft.SetActive(false);
		tapRight.SetActive(false);
		lifeBar.check=false;
		pauseButton.SetActive (false);
		// Moves the score background to z 0 and keeps its x and y.
		ScoreValueBack.transform.position=new Vector3(ScoreValueBack.transform.position.x,ScoreValueBack.transform.position.y,0.0f);

		



		}
	
	//it is to check incoming dropping branch 
	public void DeadDropBranch()
	{
		BoxCollider2D branchCollider = GameObject.FindGameObjectWithTag ("crackedBranch").GetComponent<BoxCollider2D>();

		// While a cherry is active, the falling branch's collider is turned off and the bird
		// survives; otherwise the drop-branch panel and the shared death steps follow.
		if (cherryCon) {
						branchCollider.enabled=false;
				} else {

			branchCollider.enabled=true;
			panelGameOverDropBranch.SetActive (true);
			isDead = true;
			GetComponent<AudioSource> ().Play ();
			bird.GetComponent<BirdMotion> ().CheckDead ();
			healthBar.SetActive(false);
			panelScore.SetActive (false);
			tapLeft.SetActive(false);
			tapRight.SetActive(false);
			lifeBar.check=false;
			pauseButton.SetActive (false);
			ScoreValueBack.transform.position=new Vector3(ScoreValueBack.transform.position.x,ScoreValueBack.transform.position.y,0.0f);


			
		}
		
	}

	void HideTabTextaImage(){

		// Both tap buttons take the left image's colour at alpha 0 and lose their labels; they
		// stay active and still take taps.
		Color tempAlpha = buttonLeft.GetComponent<Image>().color;
		tempAlpha.a=0f;
		buttonRight.GetComponent<Image> ().color = tempAlpha;
		buttonLeftText.SetActive(false);
		buttonLeft.GetComponent<Image> ().color = tempAlpha;
		buttonRightText.SetActive(false);
	}

}

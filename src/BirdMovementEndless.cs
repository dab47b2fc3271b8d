/*
 * Runs one endless round of a chopping game. A stack of block prefabs is built from fixed index
 * patterns. Each left or right tap scores, moves the bird and compares its side with the current
 * block's branch side. A safe tap is routed by the block's tag to a sound, a frozen or glowing
 * bird state, or a falling-branch event, and then the list goes to the block's own destroy check.
 * Wait, started through waitDestroy, re-enables taps, removes the chopped block and tests the next
 * one. SpawnPattern keeps the list topped up, choosing harder patterns as the shared score grows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//State of bird
public enum BIRD_POSITION_ENDLESS {LEFT, RIGHT, NONE};

//Block position
public enum BLOCK_POSITION_ENDLESS {LEFT, RIGHT, NONE};

public class BirdMovementEndless : MonoBehaviour {

	//full pattern
	private int[] 	pattern1 = {0,1,2,4,2,3,6,0};
	/// <summary>
	/// Each pattern lists eight indices into block, bottom to top, one prefab per level. Start also
	/// uses pattern1 to build the opening stack, and SpawnPattern uses its length as the refill
	/// threshold.
	/// </summary>
	private int[] 	pattern2 = {2,7,3,4,2,6,1,3};
	private int[] 	pattern3 = {0,5,2,6,2,7,7,0};
	private int[] 	pattern4 = {1,5,5,3,4,3,4,3};
	private int[] 	pattern5 = {0,6,6,0,7,7,7,1};
	private int[] 	pattern6 = {2,4,6,3,5,3,6,0};
	private int[] 	pattern7 = {8,10,2,4,2,8,9,0};
	private int[] 	pattern8 = {2,7,8,4,2,9,1,3};
	private int[] 	pattern9 = {8,5,2,6,2,10,8,0};
	private int[] 	pattern10 = {1,5,10,3,4,3,4,8};
	private int[] 	pattern11 = {0,7,10,8,2,9,9,1};
	private int[] 	pattern12 = {8,9,6,3,10,3,6,8};
	private int[] 	pattern13 = {0,1,9,11,2,8,9,8};
	private int[] 	pattern14 = {2,12,8,4,2,9,11,3};
	private int[] 	pattern15 = {2,10,2,6,2,12,8,0};
	private int[] 	pattern16 = {8,12,10,3,4,3,4,3};
	private int[] 	pattern17 = {0,7,10,3,2,9,11,8};
	private int[] 	pattern18 = {8,11,6,3,10,3,6,3};
	private int[] 	pattern19 = {0,1,19,13,15,0,8,8};
	private int[] 	pattern20 = {2,4,8,16,2,20,13,3};
	private int[] 	pattern21 = {2,10,2,3,17,13,12,21};
	private int[] 	pattern22 = {8,12,20,8,4,3,4,3};
	private int[] 	pattern23 = {0,7,16,3,2,9,18,8};
	private int[] 	pattern24 = {8,11,6,14,15,3,17,3};
	private int[] 	pattern25 = {0,4,0,12,20,0,11,21};
	private int[] 	pattern26 = {2,8,13,9,15,17,13,3};
	private int[] 	pattern27 = {2,10,2,3,18,15,5,0};
	private int[] 	pattern28 = {8,12,16,14,20,8,4,21};
	private int[] 	pattern29 = {0,13,9,3,2,5,18,8};
	private int[] 	pattern30 = {8,17,6,14,15,12,7,3};
	private int[] 	pattern31 = {0,1,11,13,15,17,8,21};
	private int[] 	pattern32 = {2,20,8,16,2,12,13,3};
	private int[] 	pattern33 = {2,9,2,3,6,13,18,0};
	private int[] 	pattern34 = {8,12,8,11,17,3,4,3};
	private int[] 	pattern35 = {0,9,16,3,2,20,5,21};
	private int[] 	pattern36 = {8,11,15,5,7,3,17,3};

	public  string 	nextLevelName;
	public 	string currentLevelName;
	protected string currentLevel;

	//bool
	public 	bool 	isDead, enableClick, cherryCon;
	/// <summary>
	/// Spawned blocks in stack order, bottom first. The entry at currentBlock is the one level with
	/// the bird, and Wait and moveCherryBlock remove that entry from the list.
	/// </summary>
	public 	ArrayList WoodBlock = new ArrayList();
	private GameObject panelScore;
	private GameObject healthBar;
	private GameObject ScoreValueBack;
	private GameObject bird; 
	//Tab Tab Text
	private GameObject tapLeft;
	private GameObject tapRight;
	private GameObject buttonLeft;
	private GameObject buttonRight;
	private GameObject buttonLeftText;
	private GameObject buttonRightText;
	private AudioSource woodSound;
	private AudioSource goldWoodSound;
	private HealthBarEndless lifeBar;

	//game Object
	public 	GameObject[] block;
	public	GameObject breakBranch;
	[HideInInspector]
	public 	int scoreValue;
	[HideInInspector]
	public 	int currentBlock = 0;
	/// <summary>
	/// Shared loop counter: because it is a field, the loops in Start and SpawnPattern both
	/// overwrite it.
	/// </summary>
	int i = 0;
	int count = 0;
	/// <summary>
	/// Set on the first tap so the hint images are hidden only once.
	/// </summary>
	bool closeTabImage = false;
	public bool ShowMob;
	private bool showTutor;
	/// <summary>
	/// Last side tapped. Wait reuses it to test the block that slides into place after a removal.
	/// </summary>
	public BIRD_POSITION_ENDLESS globalBirdPosition;
	//increase opacity manual
	private GameObject increaseOpacity;
	//cherry
	private bool glowBirdEffect;
	/// <summary>
	/// At the end of each cherry tick this holds the block moveCherryBlock just took out, so the
	/// next tick can destroy it.
	/// </summary>
	private GameObject cherry;
	private Image alertSignal;

	/// <summary>
	/// Caches scene objects by name. If an object named in a GetComponent chain is missing, that
	/// line throws here. When an ad manager object is present, any old interstitial is destroyed
	/// and a fresh one is requested.
	/// </summary>
	void Awake()
	{
		// tapLeft and buttonLeft both resolve to the same ButtonLeft object, and the right pair
		// likewise to ButtonRight.
		tapLeft = GameObject.Find ("ButtonLeft");
		tapRight = GameObject.Find ("ButtonRight");
		panelScore = GameObject.Find ("PanelScore");
		healthBar = GameObject.Find ("HealthBar");
		ScoreValueBack = GameObject.Find ("scoreValueBack");
		bird = GameObject.Find ("BirdCharacter");
		//Text
		buttonLeft = GameObject.Find ("ButtonLeft");
		buttonRight = GameObject.Find ("ButtonRight");
		buttonLeftText = GameObject.Find ("LeftText");
		buttonRightText = GameObject.Find ("RightText");
		increaseOpacity = GameObject.Find ("IncreaseOpacity");
		woodSound = GameObject.Find ("BreakWoodSound").GetComponent<AudioSource> ();
		goldWoodSound = GameObject.Find ("BreakGoldSound").GetComponent<AudioSource> ();
		alertSignal = GameObject.Find ("alertSign").GetComponent<Image> ();
		if (GameObject.Find ("AdmobManager"))
		{
			Debug.Log ("Destroy and request");
			if (GoogleMobileAdsManager.Instance.interstitial != null)
			{
				GoogleMobileAdsManager.Instance.interstitial.Destroy ();
			}
			GoogleMobileAdsManager.Instance.RequestInterstitial ();
		}
	}

	// Use this for initialization
	void Start () 
	{
		alertSignal.enabled = false;
		currentLevel = Application.loadedLevelName;
		//current level
		enableClick = true;
		//Current State
		isDead = false;

		//setblock position
		for (i = 0; i < pattern1.Length; i++)
		{
			// Opening stack from pattern1, with levels 2 units apart at y 0, 2, … 14.
			GameObject g = Instantiate(block[pattern1[i]], new Vector3(0,i*2,0), transform.rotation);
			WoodBlock.Add(g);
		}
		lifeBar = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HealthBarEndless>();
		tapLeft.SetActive(true);
		tapRight.SetActive(true);
		increaseOpacity.SetActive (false);
		//Hide Tab or Tab image
		if (Application.loadedLevel > 3)
		{
			// Scenes with a build index above 3 start without the tap hints.
			HideTabTextaImage ();
		}

		
	}
	
	void FixedUpdate() 
	{
	}

	//buttonclcik
	public void buttonClicked(string direction)
	{
		// Hints are hidden on the first tap, whatever its direction.
		if (closeTabImage == false)
		{
			HideTabTextaImage ();
			closeTabImage = true;
		}
		// The refill runs on every tap, even while taps are blocked, so the stack is topped up
		// before the block at currentBlock is read.
		SpawnPattern ();
		if (enableClick && WoodBlock.Count > 0)
		{
			GameObject.Find ("Main Camera").GetComponent<HealthBarEndless> ().beginStage = true;
			switch (direction) 
			{
			case "left":
				globalBirdPosition = BIRD_POSITION_ENDLESS.LEFT;
				// During a cherry run the tap only updates globalBirdPosition. No score, movement
				// or hit test follows.
				if (glowBirdEffect) 
				{

				} 
				else 
				{
					ClickFunction (BIRD_POSITION_ENDLESS.LEFT);
				}
				break;
			case "right":
				globalBirdPosition = BIRD_POSITION_ENDLESS.RIGHT;
				if (glowBirdEffect) 
				{

				} 
				else 
				{
					ClickFunction (BIRD_POSITION_ENDLESS.RIGHT);
				}
				break;
			// Any other direction string is ignored.
			default:
				break;
			}
		}

	}

	//if not press clcik
	private void ClickFunction(BIRD_POSITION_ENDLESS birdPosition)
	{
		//allow to function
		enableClick = false;
		//add score value
		ScoreAdding.score += scoreValue;
		//BIRD MOTION
		bird.GetComponent<BirdMotionEndless> ().BirdMovement (birdPosition);
		// The score is added above, before this hit test, so even a fatal tap counts.
		GameObject wblock = (GameObject)WoodBlock [currentBlock];
		//Detect position dead
		if (isHitBranch(birdPosition, wblock.GetComponent<tileEndless> ().block_position) == true)
		{
			// Death ends the tap here. enableClick stays false, so this method accepts no further
			// taps.
			DeadFunction ();
			return;
		}
		//If not dead
		bird.GetComponent<BirdMotionEndless> ().AttackBird ();
		//detect play sound normal or special
		if (WoodBlock.Count > 1)
		{
			// This dispatch runs only while at least two blocks are listed. With one left, no
			// sound plays and BlockDestroyChecking is not called.
			if (birdPosition == BIRD_POSITION_ENDLESS.LEFT)
			{				
				//Golden
				if (wblock.tag == "goldBlock") 
				{
					// WaitGoldenBlock re-enables taps after 0.15 s on its own, without Wait's
					// removal or second hit test.
					goldWoodSound.Play ();
					StartCoroutine (WaitGoldenBlock ());
				} 
				//Frozen
				else if (wblock.tag == "frozenBlockLeft") 
				{
					// Frozen and cherry tags are side specific. A left tap reacts only to the Left
					// variants, and the other side's variant falls through to the normal wood
					// sound.
					bird.GetComponent<BirdMotionEndless> ().frozenBirdMotion ();
				} 
				//cherry block left
				else if (wblock.tag == "cherryBlockLeft") 
				{
					// Starts a cherry run. glowBirdEffect blocks taps, cherryCon makes falling
					// branches harmless, cherryBlock fires every 0.25 s, and stopCherryBlock
					// cancels it after 3 s, giving about 12 ticks.
					glowBirdEffect = true;
					//detect cherry state for drop-branch
					cherryCon = true;
					//glow
					bird.GetComponent<BirdMotionEndless>().glowBird();
					InvokeRepeating ("cherryBlock", 0.25f, 0.25f);
					StartCoroutine (stopCherryBlock ());
				} 
				//Drop Branch
				else if (wblock.tag == "dropBranch")
				{
					// Schedules a falling branch on a random side.
					branchBreakBlock ();

				}
				//NormalCase
				else 
				{
					woodSound.Play ();
				}
			} 
			else 
			{
				//Golden
				if (wblock.tag == "goldBlock") 
				{
					goldWoodSound.Play ();
					StartCoroutine (WaitGoldenBlock ());
				} 
				//Frozen right
				else if (wblock.tag == "frozenBlockRight") 
				{
					bird.GetComponent<BirdMotionEndless> ().frozenBirdMotion ();
				} 
				//cherry block right
				else if (wblock.tag == "cherryBlockRight") 
				{
					glowBirdEffect = true;
					//detect cherry state for drop-branch
					cherryCon = true;
					//glow
					bird.GetComponent<BirdMotionEndless>().glowBird();
					InvokeRepeating ("cherryBlock", 0.25f, 0.25f);
					StartCoroutine (stopCherryBlock ());
				} 
				//Drop Branch
				else if (wblock.tag == "dropBranch")
				{
					branchBreakBlock ();
				}
				//NormalCase
				else 
				{
					woodSound.Play ();
				}
			}
			// Reached for every safe tap while two or more blocks are listed, including the gold,
			// frozen, cherry and drop-branch cases.
			wblock.GetComponent<tileEndless> ().BlockDestroyChecking (WoodBlock);
		}

	}

	/// <summary>
	/// Compares the two enums by their integer values. Both declare LEFT, RIGHT, NONE in that
	/// order, so LEFT (0) matches LEFT and RIGHT (1) matches RIGHT. A block marked NONE never
	/// matches a LEFT or RIGHT tap.
	/// </summary>
	private bool isHitBranch(BIRD_POSITION_ENDLESS bird_position, BLOCK_POSITION_ENDLESS block_position)
	{
		if ((int)bird_position == (int)block_position)
			return true;
		else
			return false;
	}

	//call function
	public void waitDestroy()
	{
		// Wait must run after each ordinary safe tap: it is what re-enables taps and removes the
		// chopped block from the list.
		StartCoroutine (Wait ());
	}

	/// <summary>
	/// After 0.15 s, taps are re-enabled. Then either the death display finishes, or the chopped
	/// block is removed and the block now at currentBlock is tested against the last tapped side. A
	/// branch on the bird's side there kills it without a new tap.
	/// </summary>
	public IEnumerator Wait()
	{
		yield return new WaitForSeconds (0.15f);
		//Turn off Prevent Click 
		enableClick = true;
		//Dead State
		if (isDead == true) 
		{
			bird.GetComponent<BirdMotionEndless> ().CheckDead ();
			increaseOpacity.SetActive (true);
			//show mob
			ShowMob = true;
		} 
		else 
		{
			//Normal Idle
			// After removal the next block shifts into currentBlock, so that index now names the
			// block the bird faces.
			WoodBlock.RemoveAt (currentBlock);
			// This index read needs at least one block left after RemoveAt. The refill on each tap
			// keeps the list near eight blocks.
			GameObject wblock = (GameObject)WoodBlock[currentBlock];
			if (isHitBranch (globalBirdPosition, wblock.GetComponent<tileEndless> ().block_position) == true)
			{
				DeadFunction ();
			}
			else
			{ 
				bird.GetComponent<BirdMotionEndless> ().NormalBird ();
			}
		}
	}

	//Golden Block, wait 0.15 sec
	IEnumerator WaitGoldenBlock()
	{
		// Unlike Wait, no block is removed and no second hit test is made.
		yield return new WaitForSeconds (0.15f);
		enableClick = true;
		bird.GetComponent<BirdMotionEndless> ().NormalBird ();
	}

	//if dead
	void DeadFunction ()
	{
		// Worm blocks get their side-specific SpecialBlock call before the shared death steps.
		GameObject block = (GameObject)WoodBlock[currentBlock];
		//Condition if Dead by Worm
		if (block.tag == "wormLeftBlock")
		{
			block.GetComponent<tileEndless> ().SpecialBlock (BIRD_POSITION_ENDLESS.LEFT);
		}
		else if (block.tag == "wormRightBlock")
		{
			block.GetComponent<tileEndless> ().SpecialBlock (BIRD_POSITION_ENDLESS.RIGHT);
		}

		// These death steps are repeated in DeadDropBranch, so a change here needs the same change
		// there.
		isDead = true;
		GetComponent<AudioSource> ().Play ();
		bird.GetComponent<BirdMotionEndless> ().CheckDead ();
		healthBar.SetActive (false);
		panelScore.SetActive (false);
		tapLeft.SetActive (false);
		tapRight.SetActive (false);
		//Disable Health bar
		lifeBar.check = false;
		//lower score back
		ScoreValueBack.transform.position = new Vector3(ScoreValueBack.transform.position.x, ScoreValueBack.transform.position.y, 0);
	}

	/// <summary>
	/// During a cherry run, only the collider of the object tagged crackedBranchEndless is turned
	/// off. Otherwise the DeadFunction death steps run, without the worm handling.
	/// </summary>
	public void DeadDropBranch()
	{
		BoxCollider2D box = GameObject.FindGameObjectWithTag ("crackedBranchEndless").GetComponent<BoxCollider2D>();
		if (cherryCon) 
		{
			box.enabled = false;
		} 
		else 
		{
			isDead = true;
			GetComponent<AudioSource> ().Play ();
			bird.GetComponent<BirdMotionEndless> ().CheckDead ();
			healthBar.SetActive (false);
			panelScore.SetActive (false);
			tapLeft.SetActive (false);
			tapRight.SetActive (false);
			//Disable Health bar
			lifeBar.check = false;
			//lower score back
			ScoreValueBack.transform.position = new Vector3(ScoreValueBack.transform.position.x, ScoreValueBack.transform.position.y, 0);
		}
	}
	

	//cherry function
	void cherryBlock()
	{
		// Each tick, while cherryCon holds, hides both buttons and adds health and 1 point. It
		// then destroys the block taken on the last tick, refills the list, shifts every block
		// above index 0 down and takes out the bottom one.
		if (cherryCon) 
		{
			buttonLeft.SetActive (false);
			buttonRight.SetActive (false);
			lifeBar.AddHealth ();
			ScoreAdding.score+=1;
			// cherry still refers to the block moveCherryBlock removed on the previous tick. On
			// the first tick it is still unset.
			Destroy (cherry);
			SpawnPattern ();
			// Starting at 1 skips index 0, which is the entry moveCherryBlock takes while
			// currentBlock is 0.
			for (int i = 1; i <= WoodBlock.Count - 1; i++) 
			{
				cherry = (GameObject)WoodBlock [i];
				cherry.GetComponent<tileEndless> ().moveDown ();
			}
			moveCherryBlock ();
		}
	}

	/// <summary>
	/// Takes the block at currentBlock out of the list. An animated block plays its break trigger
	/// and loses its children, but the object itself stays until the next tick's Destroy. Any other
	/// block is destroyed at once.
	/// </summary>
	void moveCherryBlock()
	{
		cherry = (GameObject)WoodBlock [currentBlock];
		if (cherry.GetComponent<Animator>().enabled == true)
		{
			cherry.GetComponent<Animator>().SetTrigger ("break");
			int childNum = cherry.transform.childCount;
			Debug.Log ("cherry"+childNum + cherry.name);
			for (int i = childNum - 1; i >= 0; i--)
			{
				Destroy (cherry.transform.GetChild(i).gameObject);
			}
		} 
		else 
		{
			Destroy (cherry);
		}
		WoodBlock.RemoveAt (currentBlock);
	}

	/// <summary>
	/// CancelInvoke with no arguments stops every pending Invoke on this component, which ends
	/// cherryBlock after 3 s. The extra 0.5 s keeps taps blocked and branches harmless before the
	/// run state clears.
	/// </summary>
	IEnumerator stopCherryBlock()
	{
		yield return new WaitForSeconds(3.0f);
		//Stop Glowing Cherry
		CancelInvoke();
		yield return new WaitForSeconds(0.5f);
		glowBirdEffect = false;
		//turn off
		cherryCon = false;
		//turn off tabe tab text image
		buttonLeft.SetActive (true);
		buttonRight.SetActive (true);
	}

	//function drop-branch
	void branchBreakBlock()
	{
		switchPosition ();
	}

	/// <summary>
	/// Shows the alert on the chosen side and moves the breakBranch template there. Side 1 uses x
	/// -3.36 unrotated; side 2 mirrors it to x 3.36, turned about y. moveBranchBreak spawns the
	/// copy 6 s later.
	/// </summary>
	void switchPosition()
	{

		// The upper bound is exclusive, so randomNum is 1 or 2 and case 3 never runs.
		int randomNum = Random.Range(1,3);
		switch (randomNum)
		{
		case 1:
			if (randomNum == 1) 
			{
				//appear alert sign
				alertSignal.enabled = true;
				alertSignal.rectTransform.anchoredPosition3D = new Vector2 (-151, 160);
				breakBranch.transform.position = new Vector3 (-3.36f, 14.47f, 0);
				breakBranch.transform.rotation = Quaternion.identity;
				StartCoroutine (moveBranchBreak ());
				Debug.Log("case1");
			}
			break;
		case 2:
		case 3:
			if (randomNum == 2) 
			{
				//appear alert sign
				alertSignal.enabled = true;
				alertSignal.rectTransform.anchoredPosition3D = new Vector2 (151, 160);
				breakBranch.transform.position = new Vector3 (3.36f, 14.47f, 0);
				breakBranch.transform.rotation = new Quaternion (0, 180, 0, 0);
				StartCoroutine (moveBranchBreak ());
				Debug.Log("case2");
			}
			break;
		}
	}

	/// <summary>
	/// Instantiate with only the template copies the template's position and rotation at spawn
	/// time, so a later switchPosition within the 6 s also moves where this copy appears.
	/// </summary>
	IEnumerator moveBranchBreak()
	{
		yield return new WaitForSeconds (6f);
		Instantiate (breakBranch);
		alertSignal.enabled = false;
	}

	//Function
	void HideTabTextaImage()
	{
		// Both button images take the left image's color with alpha 0, and the labels are hidden.
		// The buttons stay active, so taps still register.
		Color _color = buttonLeft.GetComponent<Image>().color;
		_color.a = 0.0f;
		buttonRight.GetComponent<Image>().color = _color;
		buttonLeftText.SetActive (false);
		buttonLeft.GetComponent<Image>().color = _color;
		buttonRightText.SetActive (false);
	}

	/// <summary>
	/// Appends one eight-block pattern whenever fewer than eight blocks are listed; for example,
	/// seven grow to fifteen. New blocks start at y 14 and rise 2 per level.
	/// </summary>
	void SpawnPattern()
	{
		if (WoodBlock.Count < pattern1.Length) 
		{
			Debug.Log ("spawn");
			// Range(1,7) gives 1 to 6; each score step over 60, 200 and 400 adds 6. A score of 250
			// gives 13 to 18.
			int num = Random.Range (1,7);
			if (ScoreAdding.score > 60)
			{
				num += 6;
			}
			if (ScoreAdding.score > 200)
			{
				num += 6;
			}
			if (ScoreAdding.score > 400)
			{
				num += 6;
			}
			int[] pattern;
			// num selects the pattern with the same number, and the default falls back to
			// pattern1.
			switch (num)
			{
			case 1:
				pattern = pattern1;
				break;
			case 2:
				pattern = pattern2;
				break;
			case 3:
				pattern = pattern3;
				break;
			case 4:
				pattern = pattern4;
				break;
			case 5:
				pattern = pattern5;
				break;
			case 6:
				pattern = pattern6;
				break;
			case 7:
				pattern = pattern7;
				break;
			case 8:
				pattern = pattern8;
				break;
			case 9:
				pattern = pattern9;
				break;
			case 10:
				pattern = pattern10;
				break;
			case 11:
				pattern = pattern11;
				break;
			case 12:
				pattern = pattern12;
				break;
			case 13:
				pattern = pattern13;
				break;
			case 14:
				pattern = pattern14;
				break;
			case 15:
				pattern = pattern15;
				break;
			case 16:
				pattern = pattern16;
				break;
			case 17:
				pattern = pattern17;
				break;
			case 18:
				pattern = pattern18;
				break;
			case 19:
				pattern = pattern19;
				break;
			case 20:
				pattern = pattern20;
				break;
			case 21:
				pattern = pattern21;
				break;
			case 22:
				pattern = pattern22;
				break;
			case 23:
				pattern = pattern23;
				break;
			case 24:
				pattern = pattern24;
				break;
			case 25:
				pattern = pattern25;
				break;
			case 26:
				pattern = pattern26;
				break;
			case 27:
				pattern = pattern27;
				break;
			case 28:
				pattern = pattern28;
				break;
			case 29:
				pattern = pattern29;
				break;
			case 30:
				pattern = pattern30;
				break;
			case 31:
				pattern = pattern31;
				break;
			case 32:
				pattern = pattern32;
				break;
			case 33:
				pattern = pattern33;
				break;
			case 34:
				pattern = pattern34;
				break;
			case 35:
				pattern = pattern35;
				break;
			case 36:
				pattern = pattern36;
				break;
			default:
				pattern = pattern1;
				break;
			}
			//setblock position
			for (i = 0; i < pattern.Length; i++)
			{
				// Each pattern value picks a prefab from block, so block needs an entry at every
				// index that a reachable pattern uses.
				GameObject g = Instantiate (block [pattern [i]], new Vector3 (0, (i*2) + 14, 0), transform.rotation);
				WoodBlock.Add (g);
			}
		}
	}
}

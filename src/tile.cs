using UnityEngine;
using System.Collections;

/// <summary>
/// One block in the stack. Each hit either advances the block's damage sprite or breaks it. When it
/// breaks, the block flies 4 units away from the bird's side while growing, every block after it in
/// the list slides down 2 units, and BirdMovement.waitDestroy is called. Tagged variants also drive
/// a bonus-brick or worm animation that Start finds by child name.
/// </summary>
public class tile : MonoBehaviour {

	public BLOCK_POSITION block_position;
	public BIRD_POSITION woodbreakPosition;
	private Animator animWoodBlock;
	private Animator animFinalBlock;

	private Animator animWormLeft;
	private Animator animWormRight;
	public Sprite[] texture;
	public int index;
	private SpriteRenderer objectSprite;
	private SpriteRenderer objectSpriteLeft;
	private SpriteRenderer objectSpriteRight;
	private bool move = false;
	private GameObject birdmovement;



	public GameObject breakPieces;

private	Vector3 target;
	int count = 3;

	void Awake () {
	}

	// Use this for initialization
	void Start () 
	{
		animWoodBlock        			= GetComponent<Animator>();

		// The child animators are looked up only for the matching tags, and SpecialBlock checks
		// the same tags before using them.
		if(gameObject.tag == "finalBlock"){
			animFinalBlock           = gameObject.transform.FindChild ("bonusbricks").GetComponent<Animator>();
		} 
		if(gameObject.tag == "wormLeftBlock"){
			animWormLeft           = gameObject.transform.FindChild ("worm-left").GetComponent<Animator>();
		}
		if(gameObject.tag == "wormRightBlock"){
			animWormRight           = gameObject.transform.FindChild ("worm-right").GetComponent<Animator>();
		}
	}

	public void moveDown(){
		// The block drops 2 units over 0.15 seconds, filling the space left by the broken block
		// below it.
		LeanTween.move (gameObject, gameObject.transform.position + new Vector3(0,-2,0), 0.15f);
	}
	
	// Update is called once per frame
	void Update () 
	{       
		// At 10 units per second, the 4-unit flight takes about 0.4 seconds.
		float fixedSpeed=10*Time.deltaTime;
		if(move == true){
			transform.position = Vector3.MoveTowards(transform.position, target, fixedSpeed);
			// The scale grows by 0.01 per frame, so the final size depends on the frame rate.
			transform.localScale += new Vector3(0.01f,0.01f,0);
			count--;
			// MoveTowards returns exactly the target once it is within one step, so this equality
			// check is reached.
			if (transform.position == target)
			{
				move = false;	
				Destroy (this.gameObject);
			}
		}
	}
	
	
	public void BlockDestroyChecking(ArrayList WoodBlock) {



		objectSprite        	 		= gameObject.GetComponent<SpriteRenderer>();
		GameObject birdmovement    	= GameObject.Find("GameManager");             				
		// current is the index of the block being hit within WoodBlock, and it is read from
		// BirdMovement on the GameManager.
		int current						= birdmovement.GetComponent<BirdMovement>().currentBlock;
		
		
			// With 2 textures, hit 1 shows texture 0 and sets index to 1, hit 2 shows texture 1
			// and sets index to 2, and hit 3 breaks the block.
			if(index == texture.Length)
		{
			
			
			Debug.Log("crush");
			animateBlockDestroy();
			// The loop skips current itself, so only the blocks after it in the list move down.
			for (int i = current; i <= WoodBlock.Count-1; i++){
				GameObject block = (GameObject)WoodBlock[i];
				if(i != current) {
					block.GetComponent<tile>().moveDown();
				}	
			}
			birdmovement.GetComponent<BirdMovement>().waitDestroy();

		}
		
		else
		{
			
			
			
			objectSprite.sprite = texture[index];
			index++;
		}
		
	}

	void animateBlockDestroy (){
		animWoodBlock.SetTrigger("break");
		move = true;
		
		if(gameObject.tag == "goldBlock"){
			animWoodBlock.enabled = true;	
		}
		
		woodbreakPosition = GameObject.Find("GameManager").GetComponent<BirdMovement>().globalBirdPosition;

		// The block flies to the side opposite the bird: 4 units right when the bird is on the
		// left, and 4 units left otherwise.
		if(woodbreakPosition == BIRD_POSITION.LEFT){
			target = transform.position + new Vector3(4, 0, 0);
		}else{
			target = transform.position - new Vector3(4, 0, 0);
		}

		int children = transform.childCount;

		// The loop counts down, so the index of each remaining child stays valid while children
		// are being destroyed.
		for (int i = children - 1; i >= 0; i--)
		{
			Debug.Log(transform.GetChild(i).gameObject.name);
				Destroy(transform.GetChild(i).gameObject);
		}
	}
	
	
	public void finalBlock () {
		woodbreakPosition = GameObject.Find("GameManager").GetComponent<BirdMovement>().globalBirdPosition;
		Debug.Log("final here");



		animWoodBlock.SetTrigger("break");
		Debug.Log(gameObject.transform.GetChild(0).gameObject.name);

		if(woodbreakPosition == BIRD_POSITION.LEFT){
			// The break-pieces prefab plays its left or right animation and is removed after 1
			// second.
			GameObject piece = Instantiate(breakPieces);
			piece.GetComponent<Animator>().SetTrigger("left");
			Destroy (piece, 1f);
		}else{
			GameObject piece = Instantiate(breakPieces);
			piece.GetComponent<Animator>().SetTrigger("right");
			Destroy (piece, 1f);
		}

	}
	
	/// <summary>
	/// The worm on the bird's side animates only if this block carries the worm tag for that side.
	/// Any other combination does nothing.
	/// </summary>
	public void SpecialBlock(BIRD_POSITION birdPosition){
		if(birdPosition == BIRD_POSITION.LEFT){
			if(gameObject.tag == "wormLeftBlock"){
				animWormLeft.SetTrigger("WormLeft");
			}
		}else{
			if(gameObject.tag == "wormRightBlock"){
				animWormRight.SetTrigger("WormRight");
			}
		}

	}
}

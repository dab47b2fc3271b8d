using UnityEngine;
using System.Collections;

/// <summary>
/// One block of the endless tower, as tile: each hit shows the next damage sprite, and once texture
/// runs out the block flies off and the blocks after it drop. There is no final block.
/// </summary>
public class tileEndless : MonoBehaviour {

	public BLOCK_POSITION_ENDLESS block_position;
	public BIRD_POSITION_ENDLESS woodbreakPosition;
	private Animator animWoodBlock;
	private Animator animWormLeft;
	private Animator animWormRight;
	public Sprite[] texture;
	public int index;
	private SpriteRenderer objectSprite;
	private bool move = false;
	private Vector3 target;

	// Use this for initialization
	void Start () 
	{
		animWoodBlock = GetComponent<Animator>();
		if(gameObject.tag == "wormLeftBlock"){
			animWormLeft = gameObject.transform.FindChild ("worm-left").GetComponent<Animator>();
		}
		if(gameObject.tag == "wormRightBlock"){
			animWormRight = gameObject.transform.FindChild ("worm-right").GetComponent<Animator>();
		}
	}

	public void moveDown(){
		// Drops the block 2 units over 0.15 s.
		LeanTween.move (gameObject, gameObject.transform.position + new Vector3(0,-2,0), 0.15f);
	}

	// Update is called once per frame
	void Update () 
	{
		// Flies 4 units off at 10 units/s while growing, then is destroyed.
		if(move){
			transform.position = Vector3.MoveTowards(transform.position, target, 10*Time.deltaTime);
			transform.localScale += new Vector3(0.01f,0.01f,0);
			if (transform.position == target){
				move = false;
				Destroy (gameObject);
			}
		}
	}

	public void BlockDestroyChecking(ArrayList WoodBlock) {
		objectSprite = GetComponent<SpriteRenderer>();
		BirdMovementEndless birdmovement = GameObject.Find("GameManager").GetComponent<BirdMovementEndless>();
		int current = birdmovement.currentBlock;

		// The hit after the last damage sprite breaks the block.
		if(index == texture.Length){
			animateBlockDestroy(birdmovement.globalBirdPosition);
			// The blocks after the broken one drop.
			for (int i = current + 1; i < WoodBlock.Count; i++){
				((GameObject)WoodBlock[i]).GetComponent<tileEndless>().moveDown();
			}
			birdmovement.waitDestroy();
		}else{
			objectSprite.sprite = texture[index];
			index++;
		}
	}

	void animateBlockDestroy (BIRD_POSITION_ENDLESS birdPosition){
		animWoodBlock.SetTrigger("break");
		move = true;
		if(gameObject.tag == "goldBlock"){
			animWoodBlock.enabled = true;
		}
		woodbreakPosition = birdPosition;

		// The block moves 4 units away from the bird's side.
		if(woodbreakPosition == BIRD_POSITION_ENDLESS.LEFT){
			target = transform.position + new Vector3(4, 0, 0);
		}else{
			target = transform.position - new Vector3(4, 0, 0);
		}
		for (int i = transform.childCount - 1; i >= 0; i--){
			Destroy(transform.GetChild(i).gameObject);
		}
	}

	public void SpecialBlock(BIRD_POSITION_ENDLESS birdPosition){
		if(birdPosition == BIRD_POSITION_ENDLESS.LEFT){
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

using UnityEngine;

/// <summary>
/// The bird beside the trunk: the side it sits on, the way it faces and its animations.
/// </summary>
public class BirdMotion : MonoBehaviour {

	private Animator animBird;

	void Awake () {
		animBird = GetComponent<Animator>();
	}

	//Bird jumps to the tapped side, facing the trunk
	public void BirdMovement(BIRD_POSITION birdPosition){
		// The trunk stands at x = 0, so changing side mirrors x.
		Vector3 pos = transform.position;
		if((birdPosition == BIRD_POSITION.LEFT) == (pos.x > 0)){
			pos.x = -pos.x;
		}
		transform.position = pos;
		// Faces right on the left side and is turned 180 degrees about y on the right side.
		if(birdPosition == BIRD_POSITION.LEFT){
			transform.rotation = Quaternion.identity;
		}else{
			transform.rotation = new Quaternion(0f,1f,0f,0f);
		}
	}

	public void AttackBird(){
		animBird.SetTrigger("attack");
	}

	public void frozenBirdMotion(){
		animBird.SetTrigger("frozen");
	}

	public void glowBird(){
		animBird.SetTrigger("glow");
	}

	public void NormalBird(){
		animBird.SetTrigger("normal");
	}

	// Turned upside down (180 degrees about z); setting the same rotation again changes nothing.
	public void CheckDead(){
		transform.rotation = new Quaternion(0f,0f,1f,0f);
	}
}

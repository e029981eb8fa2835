/*
 * Makes a brick sway sideways, but only while its tag is "Rendered". It swings in 0.3-unit strokes
 * at 0.3 units per second, and Start picks the first direction at random.
 */
using UnityEngine;

public class Brick : MonoBehaviour {

	private bool moving;
	private bool moveRight;

	private float currentPosition;
	private float endPosition;

	float VELOCITY_CONSTANT = 0.3f;
	float MOVEMENT_GAP_CONSTANT = 0.3f;

	// Use this for initialization
	void Start () {
		moving = false;

		// Random.Range with ints excludes the max, so this gives 1 or 2: an even chance of
		// starting rightward.
		if (random(1, 3) == 1) {
			moveRight = true;
		}else{
			moveRight = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (transform.tag.Equals ("Rendered")) {
			if (moveRight) {
				// The code only ever sets moving to true, so the first stroke's start is fixed
				// once. Each later stroke begins where the previous one reversed.
				if (!moving) {
					setPositionsToMoveRight ();
				}
				
				if (endPosition >= currentPosition) {
					transform.position = new Vector3 (transform.position.x + VELOCITY_CONSTANT * Time.deltaTime, transform.position.y, transform.position.z);
					currentPosition = transform.position.x;
				} else {
					// Example: starting at x 0 and moving right, the end is 0.3. Once the brick
					// passes it, the new left end is 0.3 below the current x, and the left-hand
					// block below runs in the same frame.
					setPositionsToMoveLeft ();
					moveRight = false;
				}
			}
			
			
			if (moveRight == false) {
				if (!moving) {
					setPositionsToMoveLeft ();
				}
				
				if (endPosition <= currentPosition) {
					transform.position = new Vector3 (transform.position.x - VELOCITY_CONSTANT * Time.deltaTime, transform.position.y, transform.position.z);
					currentPosition = transform.position.x;
				} else {
					setPositionsToMoveRight ();
					moveRight = true;
				}
			}	
		}

	}


	private void setPositionsToMoveLeft(){
		currentPosition = transform.position.x;
		endPosition = currentPosition - MOVEMENT_GAP_CONSTANT;
		moving = true;
	}
	private void setPositionsToMoveRight(){
		currentPosition = transform.position.x;
		endPosition = currentPosition + MOVEMENT_GAP_CONSTANT;
		moving = true;
	}

	private int random(int min,int max){
		return Random.Range (min, max);
	}



}

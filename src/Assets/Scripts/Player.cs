/*
 * Moves the player sideways by adding an impulse every physics step in the direction it faces.
 * That direction flips on a tap during RUNNING or when the AI calls turnPlayer. Hitting a brick
 * reports a loss to Events, and passing a points trigger scores in RUNNING or guides the AI in
 * MENU. Events destroys and re-creates this object each time it enters READY.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	private float velocity;
	public bool facingRight;
	public Rigidbody2D rigidBody;

	private Vector3 startPosition;

	//Handlers
	private Events events;
	private AI ai;

	float VELOCITY_FINAL = 1.8f;
	float VELOCITY_INCRMENT_CONSTANT = 1.8f;

	// Use this for initialization
	void Start () {


		// Captured at Start so that reset can return the player here.
		startPosition = transform.position;
		ai = GameObject.Find ("AI").GetComponent<AI> ();

		events = GameObject.Find ("Events").GetComponent<Events> ();

		rigidBody = GetComponent<Rigidbody2D> ();

		facingRight = true;
		velocity = VELOCITY_FINAL;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			if(events.gameState == Events.GameState.RUNNING){
				turnPlayer ();
			}
		}

		// Velocity is recomputed every frame from facingRight, so a turn takes effect on the next
		// physics step.
		if (facingRight) {
			velocity = VELOCITY_INCRMENT_CONSTANT;
		}else{
			velocity = -1*VELOCITY_INCRMENT_CONSTANT;
		}

	}


	void FixedUpdate(){
		movePlayer ();
	}

	public void turnPlayer(){
		if (facingRight == true) {
			facingRight = false;
			// The sprite tilts +15 degrees about z when facing left and -15 when facing right.
			transform.rotation = Quaternion.Euler (0, 0, 15);

		} else {
			facingRight = true;
			transform.rotation = Quaternion.Euler (0, 0, -15);

		}

		events.playTurnPlayerSound ();
	}


	private bool isFacingLeft(){
		if (transform.localScale.x == 1) {
			return true;
		}
		return false;
	}

	private void movePlayerLeft(){
		
		transform.position = new Vector3 (transform.position.x + -velocity * Time.deltaTime, transform.position.y, 1);		
		
	}
	
	private void movePlayerRight(){
		
		transform.position = new Vector3 (transform.position.x + velocity * Time.deltaTime, transform.position.y, 1);
		
	}


	private void movePlayer(){
		// Each physics step adds 1.8 units of momentum in the facing direction. In MENU and READY,
		// AI.limitVelocity bounds the resulting speed.
		rigidBody.AddForce (new Vector2 (velocity, 0), ForceMode2D.Impulse);

	}

	private void resetPlayerVelocity(){
		velocity = VELOCITY_FINAL;
	}

	void OnCollisionEnter2D(Collision2D coll){
		// Any collider whose object name contains "brick" counts as a fatal hit.
		if (coll.gameObject.name.Contains("brick") == true) {
			playerDead();
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.name.Equals ("pointsTrigger")) {

			if(events.gameState == Events.GameState.RUNNING){	 
				events.scorePoint(coll.gameObject);		
			}

			if(events.gameState == Events.GameState.MENU){				
				// The trigger's parent is the brick couple, which AI.findNearestBrick then skips.
				ai.lastHitBrickCouple = coll.transform.parent.gameObject;				
			}
		}
	}


	private void playerDead(){

		if (events.gameState == Events.GameState.RUNNING) {
			// Releasing the Y and rotation freeze lets the body fall and spin after a hit during
			// play.
			rigidBody.constraints = RigidbodyConstraints2D.None;
		}
		events.gameLost ();
	}

	public void reset(){
		try{
			// Restores the constraints that playerDead releases, stops the body, and returns it to
			// its start position.
			rigidBody.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
			rigidBody.velocity = new Vector2(0,0);
			transform.position = startPosition;
		}catch{}
	}



}

/*
 * Steers the player automatically during MENU and READY by calling Player.turnPlayer whenever the
 * player is on the wrong side of a target x. In MENU the target is the nearest brick couple in
 * ScrollHandler's pool, other than the one last passed. In READY the target is the camera's x.
 * Events activates this object for READY, deactivates it for RUNNING, and hands it each newly
 * created player through setPlayer.
 */
using UnityEngine;

public class AI : MonoBehaviour {

	private ScrollHandler scrollHandler;
	private GameObject[] brickCouples;

	private GameObject nearestBrick;
	private Player player;

	/// <summary>
	/// Player sets this when it passes a couple's points trigger in MENU, so the search moves on to
	/// the next couple.
	/// </summary>
	public GameObject lastHitBrickCouple;

	//HANDLERS
	private Events events;

	private bool movingRight;
	private float maxVelocity = 2.5f;

	// Use this for initialization
	void Start () {
		events = GameObject.Find ("Events").GetComponent<Events>();
		player = GameObject.Find ("player").GetComponent<Player> ();
		scrollHandler = GameObject.Find ("ScrollHandler").GetComponent<ScrollHandler> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (events.gameState == Events.GameState.MENU) {
			mainMenuStateUpdate ();
		}
		if (events.gameState == Events.GameState.READY) {
			readyStateUpdate();
		}
	}

	public void mainMenuStateUpdate(){

		// The target is refreshed every frame. The 0.05 dead zone below stops the player turning
		// every frame once it is roughly under the target.
		findNearestBrick();
		
		//left to right
		if (player.transform.position.x - nearestBrick.transform.position.x < -0.05f && player.facingRight == false) {
			player.turnPlayer ();
			movingRight = true;
		}
		
		//right to left
		if (player.transform.position.x - nearestBrick.transform.position.x > 0.05f && player.facingRight == true) {
			player.turnPlayer ();
			movingRight = false;
		}

		limitVelocity ();

	}

	/// <summary>
	/// This uses a wider 0.1 dead zone, centred on the camera's x.
	/// </summary>
	public void readyStateUpdate(){
		
		//left to right
		if (player.transform.position.x - Camera.main.transform.position.x < -0.1f && player.facingRight == false) {
			player.turnPlayer ();
			movingRight = true;
		}
		
		//right to left
		if (player.transform.position.x - Camera.main.transform.position.x > 0.1f && player.facingRight == true) {
			player.turnPlayer ();
			movingRight = false;
		}
		
		limitVelocity ();
		
	}


	/// <summary>
	/// Events replaces the player object on entering READY, so the reference found in Start would
	/// point at the destroyed one.
	/// </summary>
	public void setPlayer(Player player){
		this.player = player;
	}

	private void limitVelocity(){

		try{
			// When horizontal speed passes 2 in either direction, the velocity is replaced by plus
			// or minus maxVelocity with y set to 0. This bounds the impulses that Player adds
			// every physics step.
			if(player.rigidBody.velocity.x > 2.0f){
				player.rigidBody.velocity = new Vector3 (maxVelocity,0,0);
			}else if(player.rigidBody.velocity.x < -2.0f){
				player.rigidBody.velocity = new Vector3 (-maxVelocity,0,0);
			}
		}catch{}


	}

	public void findNearestBrick(){
	
		// Starting at 1000 also rules out couples parked at (1000,1000,1000), which lie about 1730
		// units from a player near the origin.
		var distance = 1000f;

		foreach (GameObject brickCouple in scrollHandler.brickCouples) {

			if(brickCouple != lastHitBrickCouple){

					var tempDistance = Vector3.Distance(player.transform.position, brickCouple.transform.position);

					if(tempDistance < distance && nearestBrick != brickCouple){
						nearestBrick = brickCouple;
						distance = tempDistance;
					}
			}

		}

	}

}

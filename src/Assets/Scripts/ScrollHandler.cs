/*
 * Keeps a pool of six brick couples and scrolls the active ones down while the game is in MENU or
 * RUNNING. Couples are tagged "Rendered" or "Unrendered". Update places one unrendered couple per
 * frame above the last one placed, until six are in play. FixedUpdate moves them down and returns
 * any that leave the screen to the pool. AI reads the pool to pick targets, and Events calls reset
 * on entering READY.
 */
using UnityEngine;

public class ScrollHandler : MonoBehaviour {

	//handlers
	private Events events;

	//lists
	public GameObject[] brickCouples;

	//Constants
	private int BRICK_COUPLE_TO_RENDER = 6;
	/// <summary>
	/// The vertical gap between one couple and the next.
	/// </summary>
	private float Y_DISTANCE_BETWEEN_BRICK_COUPLES = 3.3f;
	/// <summary>
	/// Applied once per physics step and not scaled by time.
	/// </summary>
	private float SCROLL_VELOCITY = 0.06f;

	//Variables
	private GameObject lastRenderedBrickCouple;
	/// <summary>
	/// Must match how many couples are tagged "Rendered". renderBrickCouple and
	/// moveBrickCouplesDown always change the count and the tag together.
	/// </summary>
	private int renderedBrickCouplesCount;
	private float brickCoupleBoundSizeY;
	
	private float cameraMinY;

	// Use this for initialization
	void Start () {
	
		events = GameObject.Find ("Events").GetComponent<Events>();

		cameraMinY = Camera.main.OrthographicBounds().min.y;
		brickCouples = new GameObject[BRICK_COUPLE_TO_RENDER];

		//load Prefabs and put them on Screen
		for (int i = 0; i < BRICK_COUPLE_TO_RENDER; i++) {
		
			// Each couple is a new BrickCouple instance, parked far off screen until placed. After
			// the loop, the height of the first couple's bricks1 child is measured to tell when a
			// couple has fully left the view.
			var brickCouple = (GameObject)Resources.Load("BrickCouple");
			brickCouple = Instantiate(brickCouple);
			brickCouple.transform.position = new Vector3(1000, 1000, 1000);
			brickCouple.tag = "Unrendered";
			brickCouples[i] = brickCouple;
		}

		//Calculate brickCouplesBoundSizeY
		brickCoupleBoundSizeY = brickCouples[0].transform.FindChild("bricks1").GetComponent<BoxCollider2D>().bounds.size.y;

	}

	// Update is called once per frame
	void Update () {
	
		if (events.gameState == Events.GameState.RUNNING || events.gameState == Events.GameState.MENU) {
		
			// Only one couple is placed per frame, so refilling all six takes six frames.
			if (renderedBrickCouplesCount < BRICK_COUPLE_TO_RENDER) {
				GameObject brickCouple = findUnrenderedBrickCouple ();
				renderBrickCouple (brickCouple);
			}
		}
	}

	void FixedUpdate(){
	
			if (events.gameState == Events.GameState.RUNNING || events.gameState == Events.GameState.MENU) {
				
				moveBrickCouplesDown ();
			}

	}

	//This method is called in the FixedUpdate() so the brickCouples may move
	private void moveBrickCouplesDown(){

		foreach(GameObject brickCouple in brickCouples){
			
			if(brickCouple.tag.Equals("Rendered")){
				brickCouple.transform.position = new Vector3(brickCouple.transform.position.x, brickCouple.transform.position.y - SCROLL_VELOCITY,1);
				
				// Example: with bricks 1 unit tall and the camera bottom at -5, the couple is
				// recycled once its position drops below -6.
				if(brickCouple.transform.position.y + brickCoupleBoundSizeY < cameraMinY){
					brickCouple.tag = "Unrendered";
					renderedBrickCouplesCount--;
				}
				 
			}
		}

	}
	
	//brick is the brickCouple toRender
	private void renderBrickCouple(GameObject brickCouple){

			if (lastRenderedBrickCouple == null ) {
				// After a reset, the first couple sits at y 7 and later ones at 10.3, 13.6 and so
				// on.
				brickCouple.transform.position = new Vector3(0,7,1);
			} else {
				// x is a random integer from -2 to 1.
				brickCouple.transform.position = new Vector3(random (),lastRenderedBrickCouple.transform.position.y + Y_DISTANCE_BETWEEN_BRICK_COUPLES,1);
			}
		
		
		lastRenderedBrickCouple = brickCouple;
		brickCouple.tag = "Rendered";
		renderedBrickCouplesCount++;

	}

	//return the last brickCouple found with the tag "Unrendered"
	private GameObject findUnrenderedBrickCouple(){
		// Returns the last unrendered couple in array order, or null if there is none. Update only
		// asks while fewer than six couples are rendered.
		GameObject brickCouple = null;

		foreach (GameObject gob in brickCouples) {
		
			if(gob.tag.Equals("Unrendered")){
				brickCouple = gob;
			}

		}

		return brickCouple;
	}
	
	private int random(){
		return Random.Range (-2, 2);
	}

	/// <summary>
	/// Parks every couple and clears the last one placed, so the next couple starts again at y 7.
	/// </summary>
	public void reset(){
		foreach(GameObject brickCouple in brickCouples){
			brickCouple.transform.position = new Vector3(1000, 1000, 1000);
			brickCouple.tag = "Unrendered";
		}
		
		lastRenderedBrickCouple = null;
		renderedBrickCouplesCount = 0;
		
	}


}

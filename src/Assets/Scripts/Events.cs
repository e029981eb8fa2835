/*
 * Central game-state machine that the other scripts query and drive. Start instantiates the four
 * canvases from Resources, finds the other handlers by object name, and enters MENU. States move
 * MENU to READY (Menu.startGame), READY to RUNNING (a tap in ReadyStateScript), RUNNING to
 * GAMEOVER (player death via gameLost), then back to READY (GameOver.retryClick). Each switch sets
 * gameState, shows one canvas, toggles sounds and the AI, and resets points, bricks or the player
 * as that state needs.
 */
using UnityEngine;

public class Events : MonoBehaviour {


	public enum GameState{

		MENU,
		READY,
		RUNNING,
		GAMEOVER,
		HIGHSCORE,

	};

	//Handlers
	private PointsHandler pointsHandler;
	private SoundsHandler soundsHandler;
	private Player player;
	private ScrollHandler scrollHandler;
	private PopUpsHandler popUpsHandler;
	private GameOver gameOver;
	private AI ai;
	private Ads ads;

	//[CANVAS]
	public GameObject menuCanvas;
	public GameObject runningCanvas;
	public GameObject readyCanvas;
	public GameObject gameOverCanvas;

	public GameState gameState;

	/// <summary>
	/// Counts RUNNING starts since the review pop-up was last offered.
	/// </summary>
	private int timesPlayed;

	// Use this for initialization
	void Start () {

		loadAllCanvas ();

		ads = GameObject.Find ("Ads").GetComponent<Ads>();
		ai = GameObject.Find ("AI").GetComponent<AI>();
		player = GameObject.Find ("player").GetComponent<Player> ();

		getHandlers ();
		switchToGameStateMenu ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void getHandlers(){
	
		scrollHandler = GameObject.Find ("ScrollHandler").GetComponent<ScrollHandler>();
		pointsHandler = GameObject.Find ("PointsHandler").GetComponent<PointsHandler> ();
		soundsHandler = GameObject.Find ("SoundsHandler").GetComponent<SoundsHandler> ();
		popUpsHandler = GameObject.Find ("PopUpsHandler").GetComponent<PopUpsHandler>();
	}

	//[PLAYER]
	public void playTurnPlayerSound(){
		if (gameState == GameState.RUNNING) {
			soundsHandler.playTurnPlayerSound();
		}
	}

	//[POINTS]
	public void scorePoint(GameObject pointsTrigger){
		// The sound plays only when PointsHandler counted the point, not on a repeat hit of the
		// same trigger.
		if (pointsHandler.scorePoint(pointsTrigger)) {
			soundsHandler.playPointScored ();
		}
	}

	//[CANVAS]
	public void switchToGameStateMenu (){
		gameState = GameState.MENU;
		//set prefabs
		soundsEnabled (false);
		//set canvas
		changeCanvas (menuCanvas);
	}
	/// <summary>
	/// changeCanvas must run before pointsHandler.initialize, because initialize finds the points
	/// labels by name and that only works once the running canvas is active.
	/// </summary>
	public void switchToGameStateRunning (){
		gameState = GameState.RUNNING;
		//set prefabs
		soundsEnabled (true);
		//set canvas
		changeCanvas (runningCanvas);

		// The AI stops steering once the player is in control.
		ai.gameObject.SetActive (false);

		//reset stuffs
		pointsHandler.initialize ();
		timesPlayed++;

	}
	public void switchToGameStateReady (){
		// recreatePlayer runs before ai.setPlayer and the resets, so all of them act on the new
		// player object.
		gameState = GameState.READY;
		//set prefabs
		recreatePlayer ();
		soundsEnabled (false);

		//set canvas
		changeCanvas (readyCanvas);

		ai.gameObject.SetActive (true);

		ai.setPlayer (player);

		//reset stuffs
		scrollHandler.reset ();
		player.reset ();
	}
	public void switchToGameStateGameOver (){
		gameState = GameState.GAMEOVER;

		//set canvas
		changeCanvas (gameOverCanvas);


		// The GameOver component is fetched on the first game over and then cached.
		if (gameOver == null) {
			gameOver = gameOverCanvas.GetComponent<GameOver>();
		}

		gameOver.setScores (pointsHandler.points);

		//PopUp
		if(timesPlayed >= 10 && pointsHandler.points >= 5){
			popUpsHandler.showReviewPopUp();
			timesPlayed = 0;
		}


	}

	public void loadAllCanvas(){
		menuCanvas =  (GameObject)Resources.Load ("menuCanvas");
		runningCanvas = (GameObject)Resources.Load ("gameCanvas");
		readyCanvas = (GameObject)Resources.Load ("readyCanvas");
		gameOverCanvas = (GameObject)Resources.Load ("gameOverCanvas");

		// Each prefab reference is replaced by its scene instance, which is then disabled.
		// changeCanvas later enables one at a time.
		menuCanvas = Instantiate (menuCanvas);
		menuCanvas.SetActive(false);
		
		readyCanvas = Instantiate (readyCanvas);
		readyCanvas.SetActive (false);

		runningCanvas = Instantiate (runningCanvas);
		runningCanvas.SetActive (false);

		gameOverCanvas = Instantiate (gameOverCanvas);
		gameOverCanvas.SetActive (false);

	}

	private void soundsEnabled(bool enabled){
		if (enabled) {
			soundsHandler.gameObject.SetActive(true);
		}else{
			soundsHandler.gameObject.SetActive(false);
		}
	}

	public void changeCanvas(GameObject canvas){
		// FindGameObjectsWithTag returns only active objects, so this turns off whichever canvas
		// is showing before enabling the requested one.
		GameObject[] canvasList = GameObject.FindGameObjectsWithTag("canvas");
		
		foreach (GameObject c in canvasList) {

			c.SetActive(false);

		}
		canvas.SetActive(true);
	}

	public void reset(){

		player.reset ();
		scrollHandler.reset ();


	}

	private void recreatePlayer(){

		player.gameObject.SetActive(false);
		Destroy (player.gameObject);

		// The new instance is named "player(Clone)", so a lookup by the name player no longer
		// matches it. The AI receives it by reference instead.
		var playerPrefab = (GameObject)Resources.Load ("player");
		playerPrefab = Instantiate (playerPrefab);
		
		player = playerPrefab.GetComponent<Player> ();
	}

	//[GAME]
	public void gameLost(){

		// A brick hit in RUNNING ends the game and may show an ad. In MENU, the AI's crash just
		// resets the player and the bricks.
		if (gameState == GameState.RUNNING) {

			switchToGameStateGameOver ();
			ads.showAd();

		}

		if (gameState == GameState.MENU) {
			reset();
		}
	}


}

/*
 * Fills the game-over canvas with the last score and the stored best, and sends the player back to
 * READY on retry.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {

	public Events events;

	public Text scoreLabel;
	public Text highScoreLabel;



	// Use this for initialization
	void Awake () {
		// Runs during Instantiate in Events.loadAllCanvas, before the canvas is deactivated, so
		// GameObject.Find can still see the score labels.
		events = GameObject.Find ("Events").GetComponent<Events> ();

		scoreLabel = GameObject.Find ("score").GetComponent<Text> ();
		highScoreLabel = GameObject.Find ("highScore").GetComponent<Text> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void Start(){
	
	}


	private void setHighScore(int highScore){
		var _highScore = "highscore";
		// Stores the score if no record exists or if it beats the record, and the label shows the
		// larger value. Example: with a record of 12, a score of 8 shows 12, while a score of 15
		// is saved and shown.
		var currentHighScore = highScore;

		if (PlayerPrefs.HasKey (_highScore)) {
			currentHighScore = PlayerPrefs.GetInt(_highScore);

			if (highScore > currentHighScore) {
				PlayerPrefs.SetInt(_highScore,highScore);
				currentHighScore = highScore;
			}

		} else {
			PlayerPrefs.SetInt(_highScore,highScore);
		}

		PlayerPrefs.Save ();

		highScoreLabel.text = currentHighScore.ToString ();

	}
	
	public void retryClick(){

		events.switchToGameStateReady ();
		// Runs after the switch, so it resets the player instance that switchToGameStateReady just
		// created.
		events.reset ();
	}

	public void setScores(int points){
		setScore (points);
		setHighScore (points);
	}

	public void setScore(int points){
		scoreLabel.text = points.ToString ();
	}

}

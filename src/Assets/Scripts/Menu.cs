/*
 * Button handlers for the menu canvas. Starting hides the menu and enters READY, and the rate
 * button opens the game's store page.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public Events events;

	// Use this for initialization
	void Start () {
	
		events = GameObject.Find ("Events").GetComponent<Events>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void hide(){
		this.gameObject.SetActive (false);
	}

	public void show(){
		gameObject.SetActive (true);
	}

	public void startGame(){
		hide ();
		events.switchToGameStateReady ();
	}

	public void rateButtonClick(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.bramerex.jettystickman");
	}

}

/*
 * Button handlers for the review pop-up. Reviewing opens the store page and sets the flag that
 * stops further offers. Declining only destroys the pop-up, so it can be offered again.
 */
using UnityEngine;

public class ReviewPopUpFunctions : MonoBehaviour {

	private PopUpsHandler popUpHandler;
	private Canvas canvas;
	private PopUp popUp;

	// Use this for initialization
	void Start () {

		popUpHandler = GameObject.Find ("PopUpsHandler").GetComponent<PopUpsHandler> ();
		canvas = GetComponent<Canvas> ();
		popUp = GetComponent<PopUp> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void reviewButtonClick(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.bramerex.jettystickman");

		popUpHandler.setReviewPopUpShowedPrefs ();

		popUp.destroy ();

	}

	public void noThanksClick(){
		popUp.destroy ();
	}

}

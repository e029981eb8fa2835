/*
 * Offers the review pop-up until the player has agreed to review, creating it from Resources on
 * first use.
 */
using UnityEngine;

public class PopUpsHandler : MonoBehaviour {

	private PopUp reviewPopUp;

	// Use this for initialization
	void Awake () {
	
	}

	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void showReviewPopUp(){

		// GetInt returns 0 for a missing key, so the pop-up appears unless the flag holds 1.
		if (PlayerPrefs.GetInt ("reviewPopUpShowed") == 0 || !PlayerPrefs.HasKey("reviewPopUpShowed")) {
			
			// After PopUp.destroy, this reference compares equal to null, so a new instance is
			// made the next time.
			if (reviewPopUp == null) {
				var reviewPopUpGO = (GameObject)Resources.Load ("PopUps/ReviewPopUpCanvas");

				reviewPopUpGO = Instantiate (reviewPopUpGO);

				reviewPopUp = reviewPopUpGO.GetComponent<PopUp> ();
			}

			reviewPopUp.show ();
		}

	}

	public void setReviewPopUpShowedPrefs(){

		PlayerPrefs.SetInt("reviewPopUpShowed",1);

	}


}

/*
 * Counts points during a run and shows the count on two labels, which initialize finds once the
 * running canvas is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsHandler : MonoBehaviour {

	private Text pointsLabel1;
	private Text pointsLabel2;

	private GameObject lastHitPointTrigger;

	public int points;

	// Use this for initialization
	void Start () {
	


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void initialize(){
		pointsLabel1 = GameObject.Find ("PointsLabel1").GetComponent<Text>();
		pointsLabel2 = GameObject.Find ("PointsLabel2").GetComponent<Text>();

		reset ();
	}

	public bool scorePoint(GameObject pointsTrigger){

		// A second hit in a row on the same trigger is ignored, so one passage scores once.
		// Returns whether a point was added.
		if (pointsTrigger != lastHitPointTrigger) {
			lastHitPointTrigger = pointsTrigger;

			points++;
			updatePointsLabels ();

			Debug.Log ("Point Scored");

			return true;
		}

		return false;
	}

	private void updatePointsLabels(){
		pointsLabel1.text = points.ToString ();
		pointsLabel2.text = points.ToString ();
	}

	public void reset(){
		points = 0;
		updatePointsLabels();
		// Clearing the last trigger lets the first trigger of a new run score.
		lastHitPointTrigger = null;
	}



}

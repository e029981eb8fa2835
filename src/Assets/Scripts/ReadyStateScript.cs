using UnityEngine;

public class ReadyStateScript : MonoBehaviour {

	//Handlers
	private Events events;

	// Use this for initialization
	void Start () {

		events = GameObject.Find ("Events").GetComponent<Events>();

	}
	
	// Update is called once per frame
	void Update () {
		// Any tap while this object is active starts the run.
		if (Input.GetMouseButtonDown (0)) {
			events.switchToGameStateRunning();		
		}
	}

}

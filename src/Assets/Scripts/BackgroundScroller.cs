/*
 * Scrolls two stacked background sprites downward and leapfrogs them. When one passes below the
 * camera's bottom edge, it moves to sit directly above the other, which gives an endless vertical
 * backdrop.
 */
using UnityEngine;

public class BackgroundScroller : MonoBehaviour {


	private float backgroundBoundSize;
	private float cameraMinY;

	private GameObject background1;
	private GameObject background2;


	float VELOCITY_CONSTANT = 1;

	// Use this for initialization
	void Start () {
		// The camera bottom and the background height are both read once, at Start.
		cameraMinY = Camera.main.OrthographicBounds().min.y;
		background1 = GameObject.Find ("background1");
		background2 = GameObject.Find ("background2");
		backgroundBoundSize = transform.Find("background1").gameObject.GetComponent<BoxCollider2D>().bounds.size.y;
	}
	
	// Update is called once per frame
	void Update () {
	
		scrollObjectDown (background1);

		if (gameObjectOutOfCamera (background1,backgroundBoundSize,cameraMinY)) {
			// Placing it one height above the other, less 0.03, overlaps the two slightly so no
			// seam shows. The z value is set to 20.
			background1.transform.position = new Vector3(background1.transform.position.x,background2.transform.position.y+backgroundBoundSize-0.03f,20);
		}


		scrollObjectDown (background2);
		
		if (gameObjectOutOfCamera (background2,backgroundBoundSize,cameraMinY)) {
			background2.transform.position = new Vector3(background2.transform.position.x,background1.transform.position.y+backgroundBoundSize-0.03f,20);
		}

	}


	private void scrollObjectDown(GameObject objectToMove){
	
		// Moves 1 unit per second, scaled by frame time.
		objectToMove.transform.position = new Vector3 (objectToMove.transform.position.x, objectToMove.transform.position.y - VELOCITY_CONSTANT * Time.deltaTime, objectToMove.transform.position.z);

	}
	private bool gameObjectOutOfCamera(GameObject obj,float boundSize,float cameraBoundY){
	
		// Compares the object's position, not its top edge, with the camera bottom.
		if (obj.transform.position.y  < cameraBoundY) {
						return true;
				} 

		return false;
	
	}

}

using UnityEngine;

public class CameraScript : MonoBehaviour {

	/// world size, devided by height <- camera.orthographicSize = WORLD_WIDTH/HEIGHT/2; 

	private float WORLD_WIDTH = 6; 

	// Use this for initialization
	void Awake () {
		// This runs in Awake so the size is set before other scripts' Start reads the camera
		// bounds to get cameraMinY.
		Application.targetFrameRate = 60;
		adjustCamera ();
	}

	void Start(){
		

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Keeps the visible width at WORLD_WIDTH units on any screen. Example: 1080×1920 gives aspect
	/// 0.5625, a height of 10.67 and an orthographicSize of 5.33.
	/// </summary>
	private void adjustCamera(){

		float screenAspect = (float)Screen.width / (float)Screen.height;
		float new_size = WORLD_WIDTH / screenAspect;
		Camera.main.orthographicSize = new_size / 2;

	}

	private float getWorldWidth(){
		
		
		float screenAspect = (float)Screen.width / (float)Screen.height;
		float size = Camera.main.orthographicSize * 2 * screenAspect;
		return size;
	}




}

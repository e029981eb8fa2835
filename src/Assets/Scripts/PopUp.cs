/*
 * Shows a canvas with a grow-in animation, and can hide it or destroy it.
 */
using UnityEngine;

public class PopUp : MonoBehaviour {


	private Canvas canvas;

	private float finalScaleFactor;
	private bool haveToScalePopUp;
	private float scalingVelocity = 0.08f;
	
	// Update is called once per frame
	void Update () {
		//Scale PopUp
		if (haveToScalePopUp) {
			
			if (canvas.scaleFactor < finalScaleFactor) {
				// Grows by 8% of the target each frame. A target of 1 is reached on the 13th
				// frame, where 1.04 is clamped back to 1.
				canvas.scaleFactor += scalingVelocity * finalScaleFactor;
				
				if(canvas.scaleFactor > finalScaleFactor){
					canvas.scaleFactor = finalScaleFactor;
				}
			}
		}
	}

	public void show(){
		canvas = GetComponent<Canvas> ();
		// The canvas's designed scale becomes the target before it is zeroed. hide uses canvas, so
		// it only works after show.
		finalScaleFactor = canvas.scaleFactor;
		canvas.enabled = true;

		haveToScalePopUp = true;
		canvas.scaleFactor = 0;

	}

	public void hide(){

		canvas.enabled = false;

	}

	public void destroy(){
		
		Destroy (this.gameObject);

	}

}

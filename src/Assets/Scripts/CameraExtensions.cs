/*
 * Extension that returns the world-space rectangle an orthographic camera shows, centred on the
 * camera.
 */
using UnityEngine;

public static class CameraExtensions {

	public static Bounds OrthographicBounds(this Camera camera)
	{
		float screenAspect = (float)Screen.width / (float)Screen.height;
		// Example: size 5 on a 1080x1920 screen gives height 10 and width 5.625, with depth 0.
		float cameraHeight = camera.orthographicSize * 2;
		Bounds bounds = new Bounds(
			camera.transform.position,
			new Vector3(cameraHeight * screenAspect, cameraHeight, 0));
		return bounds;
	}
	
}

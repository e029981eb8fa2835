// Stands in for the Unity editor's scene and prefab files: builds, with the game's own scripts, the objects
// that the scripts find by name and the prefabs that they load with Resources.Load.
using UnityEngine;
using UnityEngine.UI;

public static class Scene {

	// clears the scene and builds it anew
	public static void load () {
		PlayerLoop.clearScene ();
		loadPrefabs ();

		var camera = new GameObject ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraScript> ();
		camera.transform.position = new Vector3 (0, 0, -10);

		new GameObject ("Events").AddComponent<Events> ();
		new GameObject ("ScrollHandler").AddComponent<ScrollHandler> ();
		new GameObject ("AI").AddComponent<AI> ();
		Object.Instantiate ((GameObject)Resources.Load ("player"));
		new GameObject ("PointsHandler").AddComponent<PointsHandler> ();

		var sounds = new GameObject ("SoundsHandler");
		sounds.AddComponent<SoundsHandler> ();
		child (sounds, "pointScoredAudioSource", 0, 0).AddComponent<AudioSource> ();
		child (sounds, "turnPlayerAudioSource", 0, 0).AddComponent<AudioSource> ();

		new GameObject ("PopUpsHandler").AddComponent<PopUpsHandler> ();
		new GameObject ("Ads").AddComponent<Ads> ();

		// a little taller than the view, one above the other
		var background = new GameObject ("background");
		background.AddComponent<BackgroundScroller> ();
		box (child (background, "background1", 0, 0), 6, 11);
		box (child (background, "background2", 0, 11), 6, 11);
	}

	static void loadPrefabs () {
		canvas ("menuCanvas").AddComponent<Menu> ();
		canvas ("readyCanvas").AddComponent<ReadyStateScript> ();
		canvas ("gameCanvas", "PointsLabel1", "PointsLabel2");
		canvas ("gameOverCanvas", "score", "highScore").AddComponent<GameOver> ();

		var popUp = new GameObject ("ReviewPopUpCanvas");
		popUp.AddComponent<Canvas> ().enabled = false;
		popUp.AddComponent<PopUp> ();
		popUp.AddComponent<ReviewPopUpFunctions> ();
		Resources.register ("PopUps/ReviewPopUpCanvas", popUp);

		// the drag holds it near 2 units/s under Player's pushes
		var player = new GameObject ("player");
		player.AddComponent<Player> ();
		var body = player.AddComponent<Rigidbody2D> ();
		body.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
		body.drag = 50;
		box (player, 0.4f, 0.6f);
		player.transform.position = new Vector3 (0, -3, 1);
		Resources.register ("player", player);

		// walls left and right of a 1.6 wide gap, long enough to reach past the view wherever the couple stands
		var couple = new GameObject ("BrickCouple");
		couple.AddComponent<Brick> ();
		box (child (couple, "bricks1", -5.8f, 0), 10, 0.5f);
		box (child (couple, "bricks2", 5.8f, 0), 10, 0.5f);
		box (child (couple, "pointsTrigger", 0, 0), 1.6f, 0.5f).isTrigger = true;
		Resources.register ("BrickCouple", couple);
	}

	// a canvas prefab with a label for each name
	static GameObject canvas (string name, params string[] labels) {
		var canvas = new GameObject (name);
		canvas.tag = "canvas";
		foreach (var label in labels) {
			child (canvas, label, 0, 0).AddComponent<Text> ();
		}
		Resources.register (name, canvas);
		return canvas;
	}

	static GameObject child (GameObject parent, string name, float x, float y) {
		var child = new GameObject (name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3 (x, y, 0);
		return child;
	}

	static BoxCollider2D box (GameObject go, float width, float height) {
		var box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		return box;
	}
}

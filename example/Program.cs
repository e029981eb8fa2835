// Stands in for the Unity player on a phone: builds the scene, then reads commands from standard input,
// one a line, runs frames, taps and button clicks, and prints after each what the screen shows.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	const string help = "commands: wait N | tap | click play | click rate | click retry | click review | click nothanks";

	static readonly string[] labels = { "PointsLabel1", "PointsLabel2", "score", "highScore" };

	static void Main () {
		Scene.load ();
		string line;
		while ((line = System.Console.ReadLine ()) != null) {
			command (line);
		}
	}

	public static void command (string line) {
		var words = line.Trim ().Split (' ');
		if (words[0] == "wait" && words.Length == 2 && int.TryParse (words[1], out var frames)) {
			for (int i = 0; i < frames; i++) {
				PlayerLoop.runFrame (false);
			}
		} else if (line.Trim () == "tap") {
			PlayerLoop.runFrame (true);
		} else if (words[0] == "click" && words.Length == 2 && click (words[1])) {
			PlayerLoop.runFrame (false);
		} else {
			System.Console.WriteLine (help);
			return;
		}
		System.Console.WriteLine (screen ());
	}

	// presses a button if its canvas is shown; false for an unknown button
	static bool click (string button) {
		switch (button) {
		case "play": press<Menu> ("menuCanvas", menu => menu.startGame ()); return true;
		case "rate": press<Menu> ("menuCanvas", menu => menu.rateButtonClick ()); return true;
		case "retry": press<GameOver> ("gameOverCanvas", gameOver => gameOver.retryClick ()); return true;
		case "review": press<ReviewPopUpFunctions> ("ReviewPopUpCanvas", popUp => popUp.reviewButtonClick ()); return true;
		case "nothanks": press<ReviewPopUpFunctions> ("ReviewPopUpCanvas", popUp => popUp.noThanksClick ()); return true;
		}
		return false;
	}

	static void press<T> (string canvasName, System.Action<T> click) where T : Component {
		var canvas = GameObject.Find (canvasName);
		if (shown (canvas)) {
			click (canvas.GetComponent<T> ());
		} else {
			System.Console.WriteLine (canvasName + " is not shown: nothing pressed");
		}
	}

	static bool shown (GameObject canvas) {
		return canvas != null && (canvas.GetComponent<Canvas> () == null || canvas.GetComponent<Canvas> ().enabled);
	}

	// the game state, the canvases shown with their texts, the review pop-up, the player and the rendered brick couples
	static string screen () {
		var text = GameObject.Find ("Events").GetComponent<Events> ().gameState + " |";
		foreach (var canvas in GameObject.FindGameObjectsWithTag ("canvas")) {
			text += " " + canvas.name;
			foreach (var label in labels) {
				var found = canvas.transform.Find (label);
				if (found != null) {
					text += " " + label + "=" + found.GetComponent<Text> ().text;
				}
			}
		}
		var popUp = GameObject.Find ("ReviewPopUpCanvas");
		if (shown (popUp)) {
			text += " | review pop-up, scale " + number (popUp.GetComponent<Canvas> ().scaleFactor);
		}
		text += " | player " + position (GameObject.Find ("player"));
		text += " | couples";
		var couples = GameObject.Find ("ScrollHandler").GetComponent<ScrollHandler> ().brickCouples;
		foreach (var couple in couples ?? new GameObject[0]) {
			if (couple.tag == "Rendered") {
				text += " " + position (couple);
			}
		}
		return text;
	}

	static string position (GameObject go) {
		return "(" + number (go.transform.position.x) + ", " + number (go.transform.position.y) + ")";
	}

	static string number (float value) {
		return value.ToString ("0.00", CultureInfo.InvariantCulture);
	}
}

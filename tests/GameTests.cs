/*
 * Drives the game through Program.command, as a console user would, and checks the result on
 * objects found by name and in the captured console output. The constructor gives every test a
 * freshly loaded scene that has run one frame and stands in MENU. place moves a brick couple next
 * to the player so that the next frame scores a point or hits a brick. playGame strings a start,
 * those scores and a final hit into one game.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the tests share the stand-in's static scene
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	const string storePage = "open url: https://play.google.com/store/apps/details?id=com.bramerex.jettystickman";

	/// <summary>
	/// Collects everything printed since the test began, so Contains checks see sounds, ads and
	/// opened pages from any earlier command.
	/// </summary>
	readonly StringWriter printed = new StringWriter ();
	readonly Events events;

	// the scene as the program loads it, after its first frame
	public GameTests () {
		// Redirected before the scene loads so that nothing printed by the load or the first frame
		// is lost.
		System.Console.SetOut (printed);
		// Clears only the values in memory, so each test starts without a high score even if
		// PlayerPrefs.txt holds one; the file stays until the next Save rewrites it.
		PlayerPrefs.DeleteAll ();
		Scene.load ();
		// One frame runs the pending Awake and Start calls before any test looks at the game
		// state.
		Program.command ("wait 1");
		events = find<Events> ("Events");
	}

	static T find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// Looked up on every read, since a retry puts a new player object in place of the old one.
	/// </summary>
	static Player player { get { return find<Player> ("player"); } }

	static string label (string name) {
		return find<Text> (name).text;
	}

	/// <summary>
	/// Checks only that the object is in the scene, not that its Canvas is enabled, which is why
	/// the pop-up test also reads Canvas.enabled.
	/// </summary>
	static bool shown (string canvas) {
		return GameObject.Find (canvas) != null;
	}

	static GameObject[] rendered () {
		return find<ScrollHandler> ("ScrollHandler").brickCouples.Where (c => c.tag == "Rendered").ToArray ();
	}

	// places a couple so that, in the next frame, the player meets its gap (offset 0) or its left brick (offset 1.5)
	static void place (GameObject couple, float offset) {
		var at = player.transform.position;
		// With the couple's bricks 10 wide at -5.8 and 5.8 and its trigger 1.6 wide, offset 0 puts
		// the player's x from -0.2 to 0.2 inside the trigger's -0.8 to 0.8; offset 1.5 puts it
		// inside the left brick's -9.3 to 0.7 and clear of the trigger's 0.7 to 2.3.
		couple.transform.position = new Vector3 (at.x + offset, at.y + 0.06f, 1);
	}

	static void startGame (string button) {
		Program.command ("click " + button);
		Program.command ("tap");
		Program.command ("wait 6");
	}

	// scores points with as many couples, then hits a brick of the next
	static void playGame (string button, int points) {
		startGame (button);
		// Read once, so at least points + 1 couples must be rendered: one for each point and the
		// last for the hit.
		var couples = rendered ();
		for (int i = 0; i < points; i++) {
			place (couples[i], 0);
			Program.command ("wait 1");
		}
		place (couples[points], 1.5f);
		Program.command ("wait 1");
	}

	// READY with its canvas instead of the one left, a new player in place of the last one, and no couples
	void assertReady (string leftCanvas, Player lastPlayer) {
		Assert.Equal (Events.GameState.READY, events.gameState);
		Assert.True (shown ("readyCanvas"));
		Assert.False (shown (leftCanvas));
		Assert.True (lastPlayer == null);
		Assert.Empty (rendered ());
	}

	[Fact]
	public void attractModeTurnsTowardsTheNearestGapAndRestartsOnAHit () {
		Assert.Equal (Events.GameState.MENU, events.gameState);
		Assert.True (shown ("menuCanvas"));
		Program.command ("wait 10");
		var nearest = rendered ().OrderBy (c => c.transform.position.y).First ();
		var y = nearest.transform.position.y;
		Program.command ("wait 1");
		// A lower y after one frame shows that the couples scroll down in attract mode too.
		Assert.True (nearest.transform.position.y < y);

		foreach (var side in new[] { -2, 2 }) {
			// The couple goes 2 above and 2 to one side of the player; two frames later the player
			// must face that side.
			nearest.transform.position = player.transform.position + new Vector3 (side, 2, 0);
			Program.command ("wait 2");
			Assert.Equal (side > 0, player.facingRight);
		}

		place (nearest, 1.5f);
		Program.command ("wait 1");
		Assert.Equal (Events.GameState.MENU, events.gameState);
		Assert.Equal (0, player.transform.position.x);
		Assert.Equal (-3, player.transform.position.y);
		// After the hit the couples start over as a single one at y 7.
		Assert.Equal (new[] { 7f }, rendered ().Select (c => c.transform.position.y));
	}

	[Fact]
	public void playGivesReadyAndATapStartsTheGame () {
		var menuPlayer = player;
		Program.command ("click play");
		assertReady ("menuCanvas", menuPlayer);

		Program.command ("tap");
		Assert.Equal (Events.GameState.RUNNING, events.gameState);
		Assert.True (shown ("gameCanvas"));
		Assert.False (shown ("readyCanvas"));
		Assert.Equal ("0", label ("PointsLabel1"));
		Assert.Equal ("0", label ("PointsLabel2"));
	}

	[Fact]
	public void aTapTurnsThePlayerWhileRunningOnly () {
		startGame ("play");
		var facingRight = player.facingRight;
		Program.command ("tap");
		Assert.Equal (!facingRight, player.facingRight);
		// Turning from right to left gives 15 degrees and the other way gives -15, compared
		// exactly because the stub's Quaternion keeps the angle as set.
		Assert.Equal (facingRight ? 15 : -15, player.transform.rotation.eulerAngles.z);
		Assert.Contains ("sound: turnPlayerAudioSource", printed.ToString ());

		place (rendered ()[0], 1.5f);
		Program.command ("wait 1");
		Assert.Equal (Events.GameState.GAMEOVER, events.gameState);
		// In GAMEOVER a tap changes neither the facing nor the rotation.
		Program.command ("tap");
		Assert.Equal (!facingRight, player.facingRight);
		Assert.Equal (facingRight ? 15 : -15, player.transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void aGapScoresOnceOnBothLabels () {
		startGame ("play");
		var couple = rendered ()[0];
		place (couple, 0);
		Program.command ("wait 1");
		Assert.Equal ("1", label ("PointsLabel1"));
		Assert.Equal ("1", label ("PointsLabel2"));
		Assert.Contains ("sound: pointScoredAudioSource", printed.ToString ());

		// A frame away takes the trigger out of the body's touching list, so placing it again
		// sends a new OnTriggerEnter2D; the point count staying 1 shows that each couple scores
		// only once.
		couple.transform.position += new Vector3 (0, 2, 0);
		Program.command ("wait 1");
		place (couple, 0);
		Program.command ("wait 1");
		Assert.Equal ("1", label ("PointsLabel1"));
		Assert.Equal (1, find<PointsHandler> ("PointsHandler").points);
	}

	[Fact]
	public void aBrickHitShowsTheScoreAndKeepsTheHighScore () {
		playGame ("play", 2);
		Assert.Equal (Events.GameState.GAMEOVER, events.gameState);
		Assert.True (shown ("gameOverCanvas"));
		Assert.Equal ("2", label ("score"));
		Assert.Equal ("2", label ("highScore"));

		playGame ("retry", 1);
		Assert.Equal ("1", label ("score"));
		Assert.Equal ("2", label ("highScore"));
		// Save writes key=value lines, so the high score kept in memory reaches the file as well.
		Assert.Contains ("highscore=2", File.ReadAllLines ("PlayerPrefs.txt"));
	}

	[Fact]
	public void retryGivesReadyWithANewPlayerAtTheStart () {
		playGame ("play", 0);
		var lostPlayer = player;
		Program.command ("click retry");
		assertReady ("gameOverCanvas", lostPlayer);
		// y must be exact because the player's body freezes its y position; x is allowed a 0.1
		// margin.
		Assert.InRange (player.transform.position.x, -0.1f, 0.1f);
		Assert.Equal (-3, player.transform.position.y);
	}

	[Fact]
	public void aGameOverShowsAnAdOnlyAfterSixtySeconds () {
		playGame ("play", 0);
		Assert.DoesNotContain ("ad shown", printed.ToString ());
		Program.command ("wait 3000");
		playGame ("retry", 0);
		Assert.Contains ("ad shown", printed.ToString ());
	}

	[Fact]
	public void theReviewPopUpComesEveryTenGamesWithFivePointsUntilReviewed () {
		var button = "play";
		for (int game = 1; game <= 10; game++) {
			// The tenth game scores only 4, so after ten games just nine have five points and no
			// pop-up is due yet.
			playGame (button, game == 10 ? 4 : 5);
			button = "retry";
		}
		Assert.False (shown ("ReviewPopUpCanvas"));

		playGame (button, 5);
		var canvas = find<Canvas> ("ReviewPopUpCanvas");
		Assert.True (canvas.enabled);
		var scale = canvas.scaleFactor;
		Program.command ("wait 1");
		// In one frame the pop-up's scale factor grows by at least 0.01 and stays at most 1.
		Assert.InRange (canvas.scaleFactor, scale + 0.01f, 1);

		Program.command ("click nothanks");
		Assert.False (shown ("ReviewPopUpCanvas"));
		for (int game = 1; game <= 9; game++) {
			playGame (button, 5);
		}
		Assert.False (shown ("ReviewPopUpCanvas"));
		// The tenth five-point game after no thanks brings the pop-up back.
		playGame (button, 5);
		Assert.True (find<Canvas> ("ReviewPopUpCanvas").enabled);

		Program.command ("click review");
		Assert.Contains (storePage, printed.ToString ());
		Assert.False (shown ("ReviewPopUpCanvas"));
		// Once reviewed, ten more five-point games bring no pop-up.
		for (int game = 1; game <= 10; game++) {
			playGame (button, 5);
		}
		Assert.False (shown ("ReviewPopUpCanvas"));
	}

	[Fact]
	public void rateOpensTheStorePage () {
		Program.command ("click rate");
		Assert.Contains (storePage, printed.ToString ());
	}
}

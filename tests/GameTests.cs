using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	const float frame = 1f / 60;

	// Loads a build scene of the example's, with no input held and no sound played yet.
	static void Load (int index) {
		Scenes.Register ();
		Input.Keys.Clear ();
		Input.Touches.Clear ();
		Input.acceleration = new Vector3 ();
		SceneManager.LoadScene (index);
		// LoadScene only queues the index, so this frame builds the scene and runs every Start.
		Engine.Frame (frame);
		// Drops the sounds that Start played, so assertions count only what the test causes.
		AudioSource.Played.Clear ();
	}

	static void Run (float seconds, float length = frame) {
		for (int i = 0; i < MathF.Round (seconds / length); i++)
			Engine.Frame (length);
	}

	/// <summary>
	/// FindGameObjectsWithTag returns only active objects still in the scene, so a destroyed object
	/// counts as gone.
	/// </summary>
	static bool Gone (GameObject gameObject) => !GameObject.FindGameObjectsWithTag (gameObject.tag).Contains (gameObject);
	static string Screen () => string.Join (" | ", GUI.Drawn.Select (d => d.text));
	static Rigidbody2D Body => Scenes.Player.GetComponent<Rigidbody2D> ();
	static void Trigger (GameObject other) { Scenes.Player.SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> ()); }
	static void Hit (GameObject gameObject, GameObject other) { gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other }); }
	/// <summary>
	/// Scenes.Prefab names each prefab's clip after its tag plus "Hit", and Instantiate copies the
	/// tag to the clones.
	/// </summary>
	static int Plays (GameObject gameObject) => AudioSource.Played.Count (p => p.clip.name == gameObject.tag + "Hit");

	// Hidden, its collider off, and destroyed once its clip's length (0.5 s in the example) has passed.
	static void AssertFades (GameObject gameObject) {
		Assert.False (gameObject.GetComponent<Collider2D> ().enabled);
		Assert.False (gameObject.GetComponent<Renderer> ().enabled);
		AssertGoneAfter (gameObject, 0.5f);
	}

	static void AssertGoneAfter (GameObject gameObject, float seconds) {
		// With the 0.5 s default this is 27 frames before the check and 6 after, so the object
		// must go within about 0.05 s either side of the deadline.
		Run (seconds - 0.05f);
		Assert.False (Gone (gameObject));
		Run (0.1f);
		Assert.True (Gone (gameObject));
	}

	[Fact]
	public void MenuOpensEasyAndHardScenes () {
		Load (0);
		Scenes.Easy.SendMessage ("OnMouseDown");
		Engine.Frame (frame);
		Assert.Equal (1, Application.loadedLevel);
		Load (0);
		Scenes.Hard.SendMessage ("OnMouseDown");
		Engine.Frame (frame);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void TiltKeepsAcceleratingThePlayer () {
		Load (1);
		Input.acceleration = new Vector3 (0.4f, 0);
		// With 0.02 s frames each frame runs exactly one physics step, so the velocity read after
		// this frame already includes the tilt.
		Engine.Frame (0.02f);
		float before = Body.velocity.x;
		Run (0.1f, 0.02f);
		// Run (0.1f, 0.02f) is 5 frames, and the test expects each to add 0.4 × 0.5 = 0.2, so x
		// rises by 1.0.
		Assert.Equal (before + 5 * 0.4 * 0.5, Body.velocity.x, 4);
	}

	[Fact]
	public void ArrowKeysPushThePlayer () {
		Load (1);
		Vector2 Hold (KeyCode key) {
			Input.Keys.Add (key);
			Run (0.2f, 0.02f);
			Input.Keys.Clear ();
			return Body.velocity;
		}
		// Ten 0.02 s frames are expected to add 10 × 1.5 × 0.02 = 0.3; the opposite key is then
		// expected to take it back to 0.
		Assert.Equal (10 * 1.5 * 0.02, Hold (KeyCode.RightArrow).x, 4);
		Assert.Equal (0, Hold (KeyCode.LeftArrow).x, 4);
		Assert.Equal (10 * 1.5 * 0.02, Hold (KeyCode.UpArrow).y, 4);
		Assert.Equal (0, Hold (KeyCode.DownArrow).y, 4);
		var still = Body.velocity;
		Run (0.2f, 0.02f);
		// With no input held the velocity must not drift.
		Assert.Equal (still, Body.velocity);
	}

	[Fact]
	public void TouchPushesTowardItsSideOfTheScreen () {
		Load (1);
		// The change in velocity over one steady frame of 0.02 s while touching at x.
		float Push (float x) {
			Input.Touches.Clear ();
			Input.Touches.Add (new Touch { position = new Vector2 (x, 900) });
			// A first frame settles the touch, and the second gives the change per steady frame:
			// 150 × 0.02 × 0.02 = 0.006 on the right of the 1080-pixel screen, the same negated on
			// the left, and 0 at the middle.
			Engine.Frame (0.02f);
			float before = Body.velocity.x;
			Engine.Frame (0.02f);
			return Body.velocity.x - before;
		}
		Assert.Equal (150 * 0.02 * 0.02, Push (900), 4);
		Assert.Equal (-150 * 0.02 * 0.02, Push (100), 4);
		Assert.Equal (0, Push (540), 4);
	}

	[Fact]
	public void GeneratorSpawnsAPrefabAtASpawnLocationEveryThreeSeconds () {
		Load (1);
		string[] tags = { "Fruits", "KillPlayer", "PowerUp" };
		// 177 frames stop short of 3 s, and the 6 frames that follow cross it.
		Run (2.95f);
		Assert.Empty (tags.SelectMany (GameObject.FindGameObjectsWithTag));
		Run (0.1f);
		var spawned = Assert.Single (tags.SelectMany (GameObject.FindGameObjectsWithTag));
		Assert.True (spawned.activeSelf);
		Assert.Contains (spawned.transform.position, GameObject.FindGameObjectsWithTag ("SpawnLocation").Select (s => s.transform.position));
		// Scenes.Game gives each prefab a script whose type name matches its tag.
		Assert.Equal (spawned.tag, spawned.GetComponent<MonoBehaviour> ().GetType ().Name);
	}

	[Fact]
	public void PlayerCatchesFruitsAndPowerUps () {
		Load (1);
		var fruit = Scenes.Spawned ("Fruits");
		Trigger (fruit);
		Assert.Equal (1, PlayerCube.score);
		Assert.Contains (AudioSource.Played, p => p.clip.name == "FruitPickup" && p.volume == 7.7f);
		// Engine.Frame removes destroyed objects only at the end of a frame.
		Engine.Frame (frame);
		Assert.True (Gone (fruit));

		Trigger (Scenes.Spawned ("PowerUp"));
		Assert.Equal (6, PlayerCube.FruitDropChances);

		Trigger (Scenes.Floor);
		Assert.Equal (1, PlayerCube.score);
		Assert.Equal (6, PlayerCube.FruitDropChances);
		Assert.False (Body.isKinematic);
	}

	[Fact]
	public void DroppedFruitCostsOneChanceAndFades () {
		Load (1);
		var fruit = Scenes.Spawned ("Fruits");
		// The second contact is expected to cost no further chance: 5 becomes 4.
		Hit (fruit, Scenes.Floor);
		Hit (fruit, Scenes.Floor);
		Assert.Equal (4, PlayerCube.FruitDropChances);
		AssertFades (fruit);

		// A fruit that never touches anything is expected to be removed after 10 s.
		AssertGoneAfter (Scenes.Spawned ("Fruits"), 10f);
	}

	[Fact]
	public void FloorSplashesFruitsOnly () {
		Load (1);
		var powerUp = Scenes.Spawned ("PowerUp");
		Hit (Scenes.Floor, powerUp);
		Assert.Empty (AudioSource.Played);
		Assert.True (powerUp.GetComponent<Renderer> ().enabled);

		var fruit = Scenes.Spawned ("Fruits");
		Hit (Scenes.Floor, fruit);
		var splashes = AudioSource.Played.Where (p => p.clip.name == "FruitSplash").Select (p => p.volume).ToList ();
		Assert.Equal (2, splashes.Count);
		Assert.Contains (2.7f, splashes);
		Assert.False (fruit.GetComponent<Renderer> ().enabled);
		AssertGoneAfter (fruit, 0.5f);
	}

	[Fact]
	public void RedFruitAndPowerUpFadeOnTheirFirstContact () {
		foreach (var tag in new[] { "KillPlayer", "PowerUp" }) {
			Load (1);
			var fallen = Scenes.Spawned (tag);
			Hit (fallen, Scenes.Floor);
			Hit (fallen, Scenes.Floor);
			Assert.Equal (2, Plays (fallen));
			Assert.Equal (5, PlayerCube.FruitDropChances);
			AssertFades (fallen);
		}
	}

	[Fact]
	public void RedFruitOrFiveDropsEndTheGame () {
		void AssertGameOver (int score) {
			Run (2 * frame);
			Assert.Contains ("Picked: " + score, Screen ());
			Assert.DoesNotContain ("Fruits Pickup", Screen ());
			Assert.True (Scenes.Player.GetComponent<PlayerCube> ().GameOverSoundPrefab.activeSelf);
			Assert.Null (GameObject.FindWithTag ("Generator"));
			Assert.Null (GameObject.FindWithTag ("BackgroundMusic"));
		}
		Load (1);
		Trigger (Scenes.Spawned ("Fruits"));
		Trigger (Scenes.Spawned ("KillPlayer"));
		Assert.Equal (0, PlayerCube.FruitDropChances);
		Assert.True (Body.isKinematic);
		AssertGameOver (1);

		Load (1);
		// Five dropped fruits take the chances from 5 to 0.
		for (int i = 0; i < 5; i++)
			Hit (Scenes.Spawned ("Fruits"), Scenes.Floor);
		AssertGameOver (0);
	}

	[Fact]
	public void HoleEndsTheGameAndHidesThePlayer () {
		Load (1);
		Trigger (Scenes.DieHole);
		Assert.Equal (5, PlayerCube.FruitDropChances);
		Assert.All (Scenes.Player.GetComponentsInChildren<Renderer> (), r => Assert.False (r.enabled));
		Assert.False (Scenes.Player.GetComponent<CircleCollider2D> ().enabled);
		Engine.Frame (frame);
		Assert.Contains ("Picked: 0", Screen ());
	}

	[Fact]
	public void HudShowsScoreAndChances () {
		Load (1);
		Trigger (Scenes.Spawned ("Fruits"));
		Hit (Scenes.Spawned ("Fruits"), Scenes.Floor);
		Engine.Frame (frame);
		Assert.Equal ("1<b> Fruits Pickup</b> | 4<b> Chances Left - Dropped Fruits</b>", Screen ());
	}

	[Fact]
	public void RestartReloadsTheSceneAndExitOpensTheMenu () {
		Load (2);
		Trigger (Scenes.Spawned ("Fruits"));
		Hit (Scenes.Spawned ("Fruits"), Scenes.Floor);
		Trigger (Scenes.DieHole);
		Engine.Frame (frame);
		// The first of the two frames draws the buttons and sees the click, which queues the load;
		// the second frame performs the load.
		Engine.Click = new Vector2 (640, 1150);
		Run (2 * frame);
		Assert.Equal (2, Application.loadedLevel);
		// Reloading the scene is expected to reset PlayerCube's static score, chances and health.
		Assert.Equal ((0, 5, 100), (PlayerCube.score, PlayerCube.FruitDropChances, PlayerCube.health));

		Trigger (Scenes.DieHole);
		Engine.Frame (frame);
		Engine.Click = new Vector2 (430, 1150);
		Run (2 * frame);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void MenuShowsBannersAndOneInterstitial () {
		// The ad stubs report only on the console, so it is captured here and put back afterwards.
		var console = Console.Out;
		var log = new StringWriter ();
		Console.SetOut (log);
		try {
			Load (0);
			Assert.Contains ("TOP_BANNER", log.ToString ());
			Assert.Contains ("INTERSTITIAL_UNIT_ID loaded", log.ToString ());
			// Counting the frame Load runs, this reaches about 1.92 s, then 2.12 s, then 7.92 s
			// and finally 12.92 s, which brackets the bottom banner and the single interstitial.
			Run (1.9f);
			Assert.DoesNotContain ("BOTTOM_BANNER", log.ToString ());
			Run (0.2f);
			Assert.Contains ("BOTTOM_BANNER", log.ToString ());
			Run (5.8f);
			Assert.DoesNotContain ("SHOW AD", log.ToString ());
			Run (5f);
			Assert.Single (log.ToString ().Split ('\n'), line => line.Contains ("SHOW AD"));
		} finally {
			Console.SetOut (console);
		}
	}
}

using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes, which the engine would load from its scene files: build index 0 is the menu, 1 and 2
/// the game (easy and hard). What the engine's inspector would set is set here, by field.
/// </summary>
public static class Scenes {
	// The objects of the scene last built that the host clicks or delivers contacts to.
	public static GameObject Easy, Hard, Player, Floor, DieHole;

	public static void Register () {
		Screen.width = 1080;
		Screen.height = 1920;
		Engine.Scenes[0] = Menu;
		Engine.Scenes[1] = Engine.Scenes[2] = Game;
	}

	// Runs frames at 60 a second until the generator has spawned a new object with this tag.
	public static GameObject Spawned (string tag) {
		var before = GameObject.FindGameObjectsWithTag (tag);
		GameObject spawned;
		while ((spawned = GameObject.FindGameObjectsWithTag (tag).Except (before).FirstOrDefault ()) == null)
			Engine.Frame (1f / 60);
		return spawned;
	}

	static void Menu () {
		Easy = new GameObject ("Easy");
		Easy.AddComponent<EasyGameMode> ();
		Hard = new GameObject ("Hard");
		Hard.AddComponent<HardGameMode> ();
		var ads = new GameObject ("Ads");
		ads.AddComponent<AdScript> ();
		ads.AddComponent<AdMOB> ();
		ads.AddComponent<Ads> ();
	}

	static void Game () {
		var gameOverSound = new GameObject ("GameOverSound");
		gameOverSound.AddComponent<AudioSource> ();
		gameOverSound.SetActive (false);

		Player = new GameObject ("Player");
		var cube = Parts (Player).AddComponent<PlayerCube> ();
		cube.rigidbody = Player.GetComponent<Rigidbody2D> ();
		cube.GameOverSoundPrefab = gameOverSound;
		cube.FruitPickupSound = Clip ("FruitPickup");
		cube.PowerUpPickupSound = Clip ("PowerUpPickup");
		cube.KillPlayerSound = Clip ("KillPlayer");
		cube.GameOverFullScreen = new Texture { name = "GameOverFullScreen" };
		cube.GameOverScoreBoard = new Texture { name = "GameOverScoreBoard" };
		cube.ContinueGameButtonHUD = new Texture { name = "Continue" };
		cube.ExitGameButtonHUD = new Texture { name = "Exit" };
		cube.RestartGameButtonHUD = new Texture { name = "Restart" };
		Player.AddComponent<KeyboardMovement> ();
		Player.AddComponent<Accelerometer> ();
		new GameObject ("TouchControls").AddComponent<MobileTouchMovement> ().character = Player;

		for (int x = -2; x <= 2; x += 2)
			Tagged ("SpawnLocation").transform.position = new Vector3 (x, 6);
		Set (Tagged ("Generator").AddComponent<Generator> (), "objectToSpawn", new[] {
			Prefab<Fruits> ("Fruits"), Prefab<KillPlayer> ("KillPlayer"), Prefab<PowerUp> ("PowerUp") });

		Floor = new GameObject ("Floor");
		Floor.AddComponent<CircleCollider2D> ();
		Floor.AddComponent<AudioSource> ();
		Floor.AddComponent<Floor> ().FruitSplashSound = Clip ("FruitSplash");
		DieHole = Tagged ("DieHole");
		DieHole.AddComponent<CircleCollider2D> ();
		Tagged ("BackgroundMusic").AddComponent<AudioSource> ();
	}

	// A prefab, which the engine holds as an inactive object, of a falling object with its script and sound.
	static GameObject Prefab<T> (string tag) where T : MonoBehaviour, new () {
		var prefab = Tagged (tag);
		Set (Parts (prefab).AddComponent<T> (), "HitGroundSound", Clip (tag + "Hit"));
		prefab.SetActive (false);
		return prefab;
	}

	static GameObject Parts (GameObject gameObject) {
		gameObject.AddComponent<Rigidbody2D> ();
		gameObject.AddComponent<CircleCollider2D> ();
		gameObject.AddComponent<Renderer> ();
		gameObject.AddComponent<AudioSource> ();
		return gameObject;
	}

	static GameObject Tagged (string tag) => new GameObject (tag) { tag = tag };

	static AudioClip Clip (string name) => new AudioClip { name = name, length = 0.5f };

	static void Set (object target, string field, object value) {
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}
}

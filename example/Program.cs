using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part for one short round at 60 frames a second: loads the scenes, gives input, clicks
/// and contacts, and prints what the game's scripts did.
/// </summary>
static class Program {
	const float frame = 1f / 60;

	static void Main () {
		Scenes.Register ();
		SceneManager.LoadScene (0);
		// The menu stays until both banners and the interstitial have shown.
		Run (9f);
		Scenes.Easy.SendMessage ("OnMouseDown");
		Run (frame);
		Console.WriteLine ($"Easy opened scene {Application.loadedLevel}");

		Move ("Right arrow", () => Input.Keys.Add (KeyCode.RightArrow));
		Move ("Left arrow", () => Input.Keys.Add (KeyCode.LeftArrow));
		Move ("Tilt of 0.4", () => Input.acceleration = new Vector3 (0.4f, 0));
		Move ("Touch on the left", () => Input.Touches.Add (new Touch { position = new Vector2 (200, 900) }));

		Catch (Spawn ("Fruits"));
		var dropped = Spawn ("Fruits");
		dropped.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = Scenes.Floor });
		Scenes.Floor.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = dropped });
		Run (frame);
		Console.WriteLine ($"A fruit hit the floor: {Screen ()}");
		Catch (Spawn ("PowerUp"));
		Catch (Spawn ("KillPlayer"));

		Click (640, 1150, "Restart");
		Scenes.Player.SendMessage ("OnTriggerEnter2D", Scenes.DieHole.GetComponent<Collider2D> ());
		Run (frame);
		Console.WriteLine ($"The player fell into the hole: {Screen ()}");
		Click (430, 1150, "Exit");
		Scenes.Hard.SendMessage ("OnMouseDown");
		Run (frame);
		Console.WriteLine ($"Hard opened scene {Application.loadedLevel}");
	}

	static void Run (float seconds) {
		for (int i = 0; i < MathF.Round (seconds / frame); i++)
			Engine.Frame (frame);
	}

	// Holds one input for half a second.
	static void Move (string what, Action input) {
		input ();
		Run (0.5f);
		Console.WriteLine ($"{what}: player velocity {Scenes.Player.GetComponent<Rigidbody2D> ().velocity}");
		Input.Keys.Clear ();
		Input.Touches.Clear ();
		Input.acceleration = new Vector3 ();
	}

	static GameObject Spawn (string tag) {
		var spawned = Scenes.Spawned (tag);
		Console.WriteLine ($"Generator spawned {spawned.name} at {spawned.transform.position}");
		return spawned;
	}

	static void Catch (GameObject caught) {
		Scenes.Player.SendMessage ("OnTriggerEnter2D", caught.GetComponent<Collider2D> ());
		Run (frame);
		Console.WriteLine ($"The player caught {caught.name}: {Screen ()}");
	}

	static void Click (float x, float y, string button) {
		Engine.Click = new Vector2 (x, y);
		Run (2 * frame);
		Console.WriteLine ($"{button} clicked, scene {Application.loadedLevel}: {Screen ()}");
	}

	// What the last OnGUI pass drew.
	static string Screen () => string.Join (" | ", GUI.Drawn.Select (d => d.text));
}

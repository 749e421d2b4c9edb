using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class PlayerCube : MonoBehaviour {
	/// <summary>
	/// Static fields outlive scene loads, so Start must reset them on every restart.
	/// </summary>
	public static int score;

	// Create a 2DRigidbody that we can play on inspector and attach it to the cube.
	public Rigidbody2D rigidbody;



	bool showGameOverGUI;


	//Create an AudioClip FruitPickupSound, that will play each time the cube

    // IS touched by a Red + Green Fruit, then we add this sound to the prefab, we will repeat this for scripting the red fruit
	public AudioClip FruitPickupSound;

	// Create a sound for the power up
	public AudioClip PowerUpPickupSound;

	// Sound that will play when hit with a red fruit, which will kill the player.
	public AudioClip KillPlayerSound;
	
	// Added a onedone prefab with all the GameObject game over sound's functionality
	public GameObject GameOverSoundPrefab;
	
	//Display our Default Font Settings (Fruits Pickups)
	public GUIStyle FruitPickupGUI = new GUIStyle();
	
	// Display the time before
	public GUIStyle FruitDropChancesLeftGUI = new GUIStyle();
	
	// Style the Final Score
	public GUIStyle EndScore = new GUIStyle();

	// Full screen background of the game over screen
	public Texture GameOverFullScreen;

	// MyModel- This is our GUIStyle (example) for the layout of the text.
	public Texture GameOverScoreBoard;

	// Gui Buttons to Interact with. These are not referenced because images are on the Editor
	// We load them in the onGui function and implement the if condition again.

	public Texture ContinueGameButtonHUD;
	public Texture ExitGameButtonHUD;
	public Texture RestartGameButtonHUD;
	//Boolean for the GUI 
	bool showGUI= true; 

	public static int health =100;
	// Total Chances that we get to capture the red fruit
	public static int FruitDropChances = 5;
	// Use this for initialization
	void Start () {

		// When the player/cube starts the game we want their score as 0, so:
		score = 0;
		FruitDropChances = 5;
		health = 100;
	}
	
	// Update is called once per frame
	void Update () {

					// Game over starts only when chances are exactly 0. While they stay 0, a new
					// coroutine starts every frame and repeats the same assignments. Once showGameOverGUI
					// is set, it is never cleared here.
					if (FruitDropChances ==0) {
				   StartCoroutine(ShowGameOverAfterDelay());
					FruitDropChances = 0; 	
					showGameOverGUI =true;
							}
	}
	IEnumerator ShowGameOverAfterDelay()
	{
		yield return new WaitForSeconds(1.0f);
		FruitDropChances = 0; 	
		showGameOverGUI =true;
	}

	// Here we created the reaction that occurs when the cube is at colition 
	//WITH A FRUIT IN THIS SCENE. We are attaching the Cube code into the Function.
	// The destroy function is a MonoBehavior and needs to be done on an collission we created a new function for the objects
	// created in this scene (firing from the top).  We attached it to the cube collition.

// Player dropped a red enemy on the board? Or a fruit? Then this happens.
	void OnTriggerEnter2D(Collider2D otherObject)
		
	{ 
		// Falling into the hole ends the game without touching the chances, and hides every child
		// renderer.
		if (otherObject.tag=="DieHole") {
						GameOverSoundPrefab.SetActive (true);
						health -= 100;
						showGameOverGUI = true;
						showGUI = false;
						gameObject.GetComponentInChildren<Renderer>().enabled =false;
						gameObject.GetComponentInChildren<CircleCollider2D>().enabled=false;
						foreach (Renderer rend in GetComponentsInChildren<Renderer>())
						{
                    	rend.enabled =false;
             			}

				}

		// The caught fruit is destroyed here, but its own collision script can still take a chance
		// if it touched something first.
		if (otherObject.tag == "Fruits") { 
						//Every time the cube is touched by a fruit add a number to it. (first practice done b4 adding the gui class).
						score = score + 1;
						// Adding Fruits
						Destroy (otherObject.gameObject); 

						//Get the AudioSource and play the audio
						GetComponent<AudioSource> ().PlayOneShot (FruitPickupSound, 7.7f);

				} if (otherObject.tag == "PowerUp") {
						//Every time the cube is touched by a power up add a chance to it.
						FruitDropChances = FruitDropChances + 1;
						// Adding Fruits
						Destroy (otherObject.gameObject); 
						//Get the AudioSource and play the audio
						GetComponent<AudioSource> ().PlayOneShot (PowerUpPickupSound, 7.7f);
				}
				// Setting chances to 0 also trips the game-over check in Update. isKinematic stops
				// the body from moving.
				if (otherObject.tag == "KillPlayer") {

						// Disable rigidbody on collider when ball has been killed
						rigidbody.isKinematic = true;

						// Disable BoxCollider2D on collider when ball has been killed
						gameObject.GetComponentInChildren<Collider2D>().enabled=false;

						// Change the map state when ball is killed
						FruitDropChances = 0; 

						// Ball has been killed
						Destroy (otherObject.gameObject); 
						//Get the AudioSource and play the audio when the cube eats a bad fruit
						GetComponent<AudioSource> ().PlayOneShot (KillPlayerSound, 7.7f);

						showGameOverGUI = true;
				}

	}

	/// <summary>
	/// OnGUI can run several times a frame, so this repeats the game-over setup each time.
	/// </summary>
	void OnGUI()
	{

		if (showGUI == true) {


			GUI.Label(new Rect (7, 17, 110, 110), score + "<b> Fruits Pickup</b>", FruitPickupGUI);
			GUI.Label(new Rect (7, 77, 110, 110), FruitDropChances+ "<b> Chances Left - Dropped Fruits</b>", FruitDropChancesLeftGUI);


		}
		if (showGameOverGUI == true) {
			gameObject.GetComponentInChildren<Collider2D>().enabled=false;
			rigidbody.isKinematic = true;
			showGUI = false;
			GameOverSoundPrefab.SetActive (true);
			Destroy (GameObject.FindWithTag("Generator"));
			Destroy (GameObject.FindWithTag("BackgroundMusic"));
			
			// These offsets are in fixed pixels. On a 1080 by 1920 screen the background starts at
			// x = 360 - 868 = -508 and y = 384 - 741.5 = -357.5.
			GUI.DrawTexture (new Rect ((Screen.width / 3) - 868, (Screen.height / 5) - 741.5f, 3600, 1975), GameOverFullScreen, ScaleMode.ScaleToFit, true, 0f);
			GUI.DrawTexture (new Rect ((Screen.width / 2) - 240f,(Screen.height/2) - 405.5f,  475, 800), GameOverScoreBoard, ScaleMode.ScaleToFit, true, 0f);
			GUI.Label(new Rect (Screen.width / 2 - 48f, Screen.height / 2 - 34.5f,  40, -210), "<b>Fruits</b> Picked: "+ score, EndScore);

			// Exit opens build scene 0. Restart reloads the current scene, and Start then resets
			// score, chances and health.
			if (GUI.Button (new Rect (Screen.width / 2 - 80-70,  (Screen.height / 2 +150), 80, 80),  ExitGameButtonHUD)) {
				Application.LoadLevel(0);			
			}
			if (GUI.Button (new Rect (Screen.width / 2 + 60,  (Screen.height / 2 +150), 80, 80),  RestartGameButtonHUD)) {
				Application.LoadLevel(Application.loadedLevel);
				
			}

		}
	}
}

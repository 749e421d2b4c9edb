using UnityEngine;

public class MobileTouchMovement : MonoBehaviour {
	// How fast the character moves when touched
	public float moveSpeed = 150;

	// The character we move when we touch the right or left side of the screen
	public GameObject character;

	// Rigidbody reference.
	private Rigidbody2D characterBody;

	//Variable for touch event 
	private float ScreenWidth;

	// Use this for initialization
	void Start () {

		//How the equation touch will work.
		ScreenWidth = Screen.width;
	
		//Sets rigidbody to the character .
		characterBody = character.GetComponent<Rigidbody2D> ();

	}
	
	// Update is called once per frames
	void Update () {
		// This is how we control the gameObject in Mobile
		for (int i=0; i<Input.touchCount; i++) { // for each touch is counting = (0) by default, we need at least 1
						// Each touch pushes on its own, so two fingers on one side double the
						// force. A touch exactly at the middle pushes neither way. ScreenWidth is
						// read only at Start.
						if (Input.GetTouch (i).position.x > ScreenWidth / 2) {
								// Run character to the Right (My RunCharacter begins on the left)
								RunCharacter (1f);
						}
						if (Input.GetTouch (i).position.x < ScreenWidth / 2) {
								// Force is scaled by frame time. At 150 and 60 fps, each touch
								// adds 2.5 per frame.
								RunCharacter (-1.0f); // Run character Reverse to the left
						}
				}

	}
	// Character to run Right or Left by using Physics,(taking the variable horizontal input).
	void RunCharacter (float horizontalInput)
	{
	// the Character is moving forward, so in that direction we got ((float/vector)2) ((horizontal math,(0f)) )time.deltaTime;
		characterBody.AddForce (new Vector2 (horizontalInput * moveSpeed * Time.deltaTime, 0f));

	}
}

using UnityEngine;
//SCALLABLE BAR CONTROLS THE SPEED OF THE GYRO LOGIC (working for the INPUT ACCELEROMETER ANDROID)
// THIS SCRIPT HELPS TO CONTROL THE GAMEOBJECT(GRABBING FRUITS), BY GIVING FORCE, WITH INPUT MANAGER
//WORKS WITH WASD AND ARROW KEYS
public class KeyboardMovement : MonoBehaviour {

	//SLIDER to reduce the speed to ther character to whatever speed you want, this value is modified into the script gyro logic
	// Attached to Character (Left) 

	//Issue with the slider, because the Scrollbar is in -2 I have to do a couple HACK for the script to work, getting the slider speed in the character only (not working).

	//normally will assume a 0.2f - 1, but the character will be going crazy and falling.
	[Range(0.2f, 2.0f)]
	public float moveSpeedModifier=1.5f;

	
	// Update is called once per frame
	void FixedUpdate () {
		// If user presses the A or Left arrow key multiply the MovingSpeed/second 
		// by the Time it takes for two successive FixedUpdates to take place
		// this double method will make our character move, so we have to add this function to the character itself
		// FixedUpdate will execute this function two times infinitely instead of (a single time.) Any collisions will require
		// the body to move within the FixedUpdate and Not the Update method, we can also use the RAD key


		//Left Direction
		if(Input.GetKey(KeyCode.LeftArrow))
			GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.left * moveSpeedModifier);

		
		//Right Direction

		if(Input.GetKey(KeyCode.RightArrow)){

			// Right, up and down use AddForce along world axes. Left uses AddRelativeForce, which
			// turns with the body, so left and right mirror only while it is unrotated.
			GetComponent<Rigidbody2D>().AddForce((Vector3.right * moveSpeedModifier));
		}

		//She must not go back instead of back, so we do her go down instead of back, which there is no backwards at all.
		// Down Direction, not Back or forward movement
		if (Input.GetKey (KeyCode.DownArrow)) {
						// A held key pushes on every physics step with no time scaling, so speed
						// keeps building. At 1.5 and 50 steps a second, that is 75 units of force
						// each second.
						GetComponent<Rigidbody2D> ().AddForce ((Vector3.down * moveSpeedModifier));
				}
		// Up Direction
				if (Input.GetKey (KeyCode.UpArrow)) { 
						GetComponent<Rigidbody2D> ().AddForce ((Vector3.up * moveSpeedModifier));
				}
		
	}
}

using UnityEngine;
//HORIZONTAL MOVEMENT OF THE CHARACTER USING GYRO
public class Accelerometer : MonoBehaviour {
	//Initialize Rigidbody as rb
	private Rigidbody2D rb;
	//Initialize float direction as X
	private float dirX;

	//Initialize float as dirY , UNUSED VARABLE, WOULD MAKE GAME CRAZY.
	private float dirY;


	//Scale bar for the horizontal movement speed sensitvity.
	[Range(0.2f, 2.0f)]
	public float moveSpeedModifier=0.5f;

	// Use this for initialization
	[SerializeField]
	void Start () {
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Tilt sets the push for the next physics step. For example, a reading of 0.4 at modifier
		// 0.5 adds 0.2.
		dirX = Input.acceleration.x * moveSpeedModifier;

	}

	void FixedUpdate()
	{
		// This adds to the current velocity, so tilt accelerates the body rather than setting its
		// speed. dirY is never assigned, so it stays 0.
		rb.velocity = new Vector2 (rb.velocity.x + dirX, rb.velocity.y + dirY);
	}
}

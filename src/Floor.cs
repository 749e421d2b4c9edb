using UnityEngine;

public class Floor : MonoBehaviour {

	//Play this sound everytime the fruit hit the bowl
	public AudioClip FruitSplashSound;

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// OnCollisionEnter2D is sent when an incoming collider makes contact with this object's collider (2D physics only).
	/// </summary>
	/// <param name="coll">The Collision2D data associated with this collision.</param>
	void OnCollisionEnter2D (Collision2D coll)
	{
		// The tag must match "Fruits" exactly. The fruit is hidden at once and destroyed after the
		// clip's length. The splash plays twice, once at volume 2.7.
		if (coll.gameObject.tag == "Fruits") {
						GetComponent<AudioSource> ().PlayOneShot (FruitSplashSound, 2.7f);
						Destroy (coll.gameObject,FruitSplashSound.length);
						GetComponent<AudioSource> ().PlayOneShot (FruitSplashSound);
						coll.gameObject.GetComponent<Renderer> ().enabled = false;
				}
	}
}

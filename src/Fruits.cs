using UnityEngine;

/// <summary>
/// A falling fruit that costs one chance on its first collision with anything.
/// </summary>
public class Fruits : MonoBehaviour {

	// Add Sound file that will play when the fruit explotes 
	public AudioClip HitGroundSound;

	// Use this for initialization
	bool once = true;
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	//Destroy the gameObject that this script is attached to in about ten seconds so the game doesn't lag.
		//That's a pretty big number but I don't want the enemies to disapear really quickly because it doesn't feel right.
		Destroy(gameObject,10f);
	}

	/// <summary>
	/// OnCollisionEnter2D is sent when an incoming collider makes contact with this object's collider (2D physics only).
	/// </summary>
	/// <param name="coll">The Collision2D data associated with this collision.</param>
	void OnCollisionEnter2D (Collision2D coll)
	{

		// once lets only the first contact take a chance, so chances drop by exactly one per
		// fruit. After that the fruit stops colliding and is hidden, then destroyed once the
		// clip's length has passed. The clip plays four times, one of them at the fixed point
		// (1,1,2).
		if (once) {
						//Plays Sound at position in world space (when the fruit hit the bottom the floor).
						AudioSource.PlayClipAtPoint (HitGroundSound, new Vector3 (1, 1, 2));

						//Play the AudioClip reference to play on awake of the scene, 2.7f to make it louder.
						GetComponent<AudioSource> ().PlayOneShot (HitGroundSound, 2.7f);

						//Play sound when game object is destroyed using GameObject.Destroy (after is destroyed the sound won't play).
 

						AudioSource.PlayClipAtPoint (HitGroundSound, transform.position);

						// Destroy the GameObject/Fruit when play of its HitSoundClip and spawn source sound has ended.
						Destroy (gameObject, HitGroundSound.length);

						// Disable the boxCollider on the Fruit when its destroyed
						GetComponent<Collider2D> ().enabled = false;

						//Make the Fruit once so it doesn't go infinite before the data is destroyed.
						once = false;

						// Play our music file we attached to this.
						GetComponent<AudioSource> ().PlayOneShot (HitGroundSound);

						// Take one chance away when the fruit hit the ground, so if u give 5 chances, each chance will be decremented
						PlayerCube.FruitDropChances--;

						// Disable the Renderer (the fruit will vanish when we pickup or when it colldied for the first time).
						gameObject.GetComponent<Renderer> ().enabled = false;
												}
	}

}

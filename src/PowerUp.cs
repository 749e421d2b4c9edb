using UnityEngine;

public class PowerUp : MonoBehaviour {
	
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
		
		if (once) {
						// A power-up's own collision never adds a chance. Only PlayerCube's
						// trigger on the PowerUp tag adds one.
						once= false;
			// Play our music file we attached to this.
			GetComponent<AudioSource> ().PlayOneShot (HitGroundSound, 2.7f);

			
			// Destroy the GameObject/Fruit when play of its HitSoundClip and spawn source sound has ended.
			Destroy (gameObject, HitGroundSound.length);

			// Play our music file we attached to this.
			GetComponent<AudioSource> ().PlayOneShot (HitGroundSound);
			
			// Disable the Renderer (the fruit will vanish when we pickup or when it colldied for the first time).
			gameObject.GetComponent<Renderer> ().enabled = false;

			// Disable the boxCollider on the Fruit when its destroyed
			GetComponent<Collider2D> ().enabled = false;
		}
		
	}

}

using UnityEngine;

public class Generator : MonoBehaviour {
	// Array of spawn locations
	GameObject[] locationsToSpawn;

	[SerializeField]
	//Prefab that we can attach, [SerializeField] makes private variables visible, public is better not [SerializeField]
	GameObject[] objectToSpawn;

	//Long way to do this is to get time.deltatime in the start function and then in the update function check for it, but im lazy.
	//Gets a variable initalized at 3.0 called time between spawns, we can change this at any point then, we can even attack it later to see,
	// also a private variable to to count, counter it's cool.
	[SerializeField]
	private float timeBetweenSpawns = 3f;
	float counter;
	// Use this for initialization
	void Start () {
	
		// Spawn points are found only once. Points tagged later are ignored. If none exist,
		// indexing the empty array throws on the first spawn.
		locationsToSpawn = GameObject.FindGameObjectsWithTag ("SpawnLocation");
	}
	
	// Update is called once per frame
	void Update () {
		counter += Time.deltaTime;
		// Strict greater-than and a reset to 0 drop the leftover time. At 3 seconds and 60 fps,
		// spawns come about every 3.02 seconds.
		if (counter > timeBetweenSpawns) {
			//(.Random) will reference on the class object again, whereas UnityEngine.Object which is a MonoBehaviour spawns it.
			Instantiate(objectToSpawn[Random.Range(0, objectToSpawn.Length)], locationsToSpawn[Random.Range(0,locationsToSpawn.Length)].transform.position, Quaternion.identity);
			
			counter = 0;
		}
	}
}

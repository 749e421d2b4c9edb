using UnityEngine;
using UnityEngine.SceneManagement;

public class EasyGameMode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// A click or tap on this object's collider opens build scene index 1.
	/// </summary>
	void OnMouseDown()
	{
		//Load the scene with its natural number
		SceneManager.LoadScene (1);
	}
}

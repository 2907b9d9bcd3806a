using UnityEngine;

public class Destroyerd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object when a new scene loads instead of destroying it with the old one.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

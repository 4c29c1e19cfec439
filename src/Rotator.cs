using UnityEngine;

public class Rotator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns a fixed 0.5 degrees per frame with no deltaTime scaling, so the spin speed follows
		// the frame rate.
		transform.Rotate (0f, 0.5f, 0f);
	}
}

using UnityEngine;

public class StopController : MonoBehaviour {

	public LookAtTargetController stop;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Hides this marker when any of these named vehicle parts enters the trigger. Other
		// colliders are ignored.
		if( (other.gameObject.name == "Body" ) || 
		   (other.gameObject.name == "Back" ) ||
		   (other.gameObject.name == "Center" ) ||
		   (other.gameObject.name == "Front" ) ||
		   (other.gameObject.name == "Bus" ) 
		) {
			gameObject.SetActive (false);
		}
	}
}

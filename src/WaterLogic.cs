using UnityEngine;

public class WaterLogic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void  OnTriggerEnter( Collider other  ){
		
		
		// Checking the root lets a hit on any child collider of the bike count. Objects without
		// BikeControl on their root are ignored.
		if( other.transform.root.GetComponent<BikeControl>() ){
			
			
			  StartCoroutine( GameObject.Find("ScriptManager").GetComponent<GameLogic>().levelEnded() );
		}
		
	}
}

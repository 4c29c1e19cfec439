/*
 * Tracks race progress: when the player leaves this checkpoint's trigger, it plays the checkpoint
 * sound, turns on the next checkpoints under the same parent, points the bike's arrow at one of
 * them and removes itself.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {
	private GameObject  checkPointsGroup;

	// Use this for initialization
	void Start () {
		checkPointsGroup = this.gameObject.transform.parent.gameObject; //the Checkpoints game object
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerExit(Collider col) {


		// Swaps in the checkpoint clip for this one call, then restores the click clip that the
		// menu buttons expect.
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().soundToPlay = GameObject.Find ("ScriptManager").GetComponent<MainGameUIManager>().checkpointClip;
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().soundToPlay = GameObject.Find ("ScriptManager").GetComponent<MainGameUIManager>().clickClip ;
		


		int  count = 0;

		// Only the first two children are handled; Destroy takes effect after the frame, so this
		// checkpoint may still be one of them, and the arrow ends on the second.
		foreach (Transform checkpoint in checkPointsGroup.transform) { //activating the next checkpoint

			if(count>1){
				continue;
			}
			count++;

			checkpoint.gameObject.SetActive(true);


			GameObject bike = GameObject.Find ("ScriptManager").GetComponent<GameLogic>()._playerCar.gameObject;
			foreach( Transform child in bike.transform){

				if(child.gameObject.name == "arrow_pointer"){
					child.gameObject.GetComponent<LookAtTargetController>().Target = checkpoint;
				}

			}
		

	
		
			
		}

		Destroy(gameObject);
		
		
	}
}

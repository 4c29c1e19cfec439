/*
 * Sets up a level from saved prefs and runs its countdown. Start reads the selected level and its
 * time limit, spawns the bike and enables the matching Level_ object. It shows only that level's
 * first checkpoint and wires up the camera and the arrow. Update counts down and ends the level
 * when time runs out or no checkpoint is left; WaterLogic can also end it through levelEnded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameLogic : MonoBehaviour {

	public GameObject[] bikePrefabs;
	/// <summary>
	/// Starts at zero on each scene load, so the saved timeSpentInGame value covers only the
	/// current run.
	/// </summary>
	private float  timeSpentInGame = 0;
	[HideInInspector]
	public GameObject  _playerCar;
	
	private  int levelSelected;
	private float  timer;
	public Text  text_timer;

	public GameObject mainCamera;

	private GameObject  checkpointGameObject;
	
	void  Start (){
		
		GameObject.Find ("MusicManager").GetComponent<MusicManager>().pauseMusic();
		levelSelected = PlayerPrefs.GetInt("levelSelected");
		// Time limit in seconds, keyed per level, e.g. "Level3Time" when level 3 is selected; 125
		// is shown as "02:05".
		timer = PlayerPrefs.GetFloat("Level"+levelSelected+"Time");

		string minutes = Mathf.Abs(Mathf.Floor(timer/60)).ToString("00");
		string seconds = Mathf.Abs(Mathf.Floor(timer%60)).ToString("00");
		string myTime = minutes + ":" + seconds;
		text_timer.text = myTime;
		

		GameObject levels = GameObject.Find ("Levels");
		GameObject spawnPoint = null;

		int  carSelected = 0;
		
		// The index is fixed at 0, so the first prefab is always spawned.
		_playerCar = Instantiate (bikePrefabs[carSelected]);



		foreach(Transform level in levels.transform){

			if(level.gameObject.name == "Level_"+levelSelected){
				level.gameObject.SetActive(true);

				foreach(Transform child in level){
						if(child.gameObject.name =="SpawnPoint"){
						spawnPoint = child.gameObject;
					}
				}

				int  activeCheckpoint = 0;

				foreach(Transform child in level){

					if(child.gameObject.name =="Checkpoints"){
						checkpointGameObject = child.gameObject;

						foreach(Transform cp in child){

							// Only the first checkpoint stays active and becomes the arrow target;
							// the others stay hidden until Checkpoint.OnTriggerExit turns them on.
							if(activeCheckpoint == 0){
								activeCheckpoint++;

									foreach( Transform child1 in _playerCar.transform){
									
									if(child1.gameObject.name == "arrow_pointer"){
											child1.gameObject.GetComponent<LookAtTargetController>().Target = cp;
									}
									
								}
							}else{
								cp.gameObject.SetActive(false);
							}



						}

					}

				}
			}
		}

		// Requires the selected level to contain a child named SpawnPoint; otherwise spawnPoint is
		// still null here.
		_playerCar.transform.position = spawnPoint.transform.position;
	
			_playerCar.transform.localEulerAngles = new Vector3(_playerCar.transform.localEulerAngles.x,90,_playerCar.transform.localEulerAngles.z);
	
		

		mainCamera.transform.position = spawnPoint.transform.position;
		Camera.main.GetComponent<BikeCamera>().target = _playerCar.transform;
		
		//assigning the bikeman to the camera
		foreach( Transform child in _playerCar.transform){
			
			// The biker transform sits two levels down, at Main/Player under the bike.
			if(child.name == "Main"){
				
				foreach( Transform child1 in child.transform){
					if(child1.name == "Player"){
						
						Camera.main.GetComponent<BikeCamera>().BikerMan = child1.transform;
					}
				}
			}
		}
		
		

	}
	
	void  Update (){

		timer -= Time.deltaTime;
		string minutes = Mathf.Abs(Mathf.Floor(timer/60)).ToString("00");
		string seconds = Mathf.Abs(Mathf.Floor(timer%60)).ToString("00");
		string myTime = minutes + ":" + seconds;
		text_timer.text = myTime;

	
		timeSpentInGame +=  Time.deltaTime;
		PlayerPrefs.SetFloat("timeSpentInGame",timeSpentInGame);
		// Written to disk on every frame.
		PlayerPrefs.Save();
	

		// Once every checkpoint has destroyed itself, or the time has run out, its branch runs on
		// every frame, starting a new coroutine each frame until the scene loads.
		if(checkpointGameObject.transform.childCount==0){
			StartCoroutine(levelCompleted());
		}

		if(timer<=0){
			StartCoroutine(levelEnded());
		}

	}
	
	/// <summary>
	/// Both coroutines wait two seconds of scaled time before loading by build index: 4 when time
	/// runs out, 3 when the level is completed.
	/// </summary>
	public IEnumerator levelEnded(){
		
		yield return new  WaitForSeconds (2);
		Application.LoadLevel(4);
	}
	
	public IEnumerator  levelCompleted (){
		
		yield return new WaitForSeconds (2);
		Application.LoadLevel (3);
	}
}

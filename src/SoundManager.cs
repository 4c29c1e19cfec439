/*
 * Persistent single-instance player for short effects: callers set soundToPlay, then playSound
 * loads it into the AudioSource and plays it, replacing whatever clip was playing there.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	static SoundManager instance = null;


     public AudioClip soundToPlay;


	void Awake () {
		if (instance)
			DestroyImmediate (gameObject);
		else {
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
	}
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this.gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnDestroy () {
		if (instance == this)
			instance = null;
		
	}
	
	public void playSound(){
		
        GetComponent<AudioSource> ().clip = soundToPlay;
        GetComponent<AudioSource> ().Play ();
		
	}
}

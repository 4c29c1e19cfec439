/*
 * Keeps one persistent background music player that goes through songs in order, starting the next
 * clip whenever the AudioSource is not playing.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	
	static MusicManager instance = null;
	public AudioClip[] songs;
	public int currentSong;
	
	/// <summary>
	/// The first instance survives scene loads; any later copy is destroyed at once.
	/// </summary>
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
		if (!GetComponent<AudioSource>().isPlaying) {
			// Wraps an out-of-range index, e.g. 5 with three songs becomes 2; songs must not be
			// empty.
			currentSong = currentSong % songs.Length;
			GetComponent<AudioSource>().clip = songs[currentSong];
			GetComponent<AudioSource>().Play();
		} 
		
	}
	
	void OnDestroy () {
		if (instance == this)
			instance = null;
		
	}
	
	public void pauseMusic(){
		gameObject.GetComponent<AudioSource>().enabled = false;
	}
	
	public void resumeMusic(){
		gameObject.GetComponent<AudioSource>().enabled = true;
	}
	
	public void changeMusic(){
		
		GetComponent<AudioSource>().Stop();
		// Advances with wraparound: with three songs, index 2 goes back to 0.
		if (currentSong < songs.Length-1) {
			currentSong++;
			
			
		} else {
			currentSong =0;
			
		}
		GetComponent<AudioSource>().clip = songs[currentSong];
		GetComponent<AudioSource>().Play();
		
	}
}

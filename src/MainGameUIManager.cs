/*
 * In-game pause menu: Escape or the pause button freezes the game through Time.timeScale and shows
 * the pause canvas, and the other buttons restore normal time before resuming or leaving.
 */
using UnityEngine;

public class MainGameUIManager : MonoBehaviour {
	
	public GameObject pauseCanvas;
	public AudioClip checkpointClip;
	public AudioClip clickClip;
	
	void Update(){
		
	


			if(!pauseCanvas.gameObject.activeInHierarchy && Input.GetKeyDown (KeyCode.Escape)){
				pauseClicked ();
			}


	}


    public void pauseClicked(){
      pauseCanvas.gameObject.SetActive(true);
      Time.timeScale = 0;
      FindObjectOfType<AdsInAppManager>().ShowIntersitialAds();
    }
    
    public void resumeClicked(){
		pauseCanvas.gameObject.SetActive(false);
		Time.timeScale = 1;
    }
    


    public void replayClicked(){
	
        
        // timeScale is global and stays set across scene loads, so it must be reset before fading
        // out.
        Time.timeScale = 1;
        Initiate.Fade("Loading",Color.black,3f);
        
        
    }
    
 
    public void mainMenuClicked(){
     
      GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();
      Time.timeScale = 1;
      Initiate.Fade("MainMenu",Color.black,3f);
    }

}

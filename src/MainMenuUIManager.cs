/*
 * Drives the main menu's panels in the order main menu, mode select, level select, and each back
 * button steps one panel back. Level choices are checked against per-level lock flags in
 * PlayerPrefs. An unlocked choice is saved as levelSelected, which GameLogic reads, and the
 * Loading scene is faded in. Most buttons also play the SoundManager clip, and some show an
 * interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUIManager : MonoBehaviour {
	
	public GameObject mainMenu;
	public GameObject selectMode;
	public GameObject selectLevel;
 
	
	public Image[] levelContainers;

	// Use this for initialization
	void Start () {
		
		mainMenu.gameObject.SetActive (true);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Escape asks to quit only while the top-level menu panel is showing.
		if (mainMenu.gameObject.activeInHierarchy && Input.GetKeyDown (KeyCode.Escape)) {
			
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().displayApplicationQuitPopup ();
			FindObjectOfType<AdsInAppManager>().ShowIntersitialAds();
		}
	}
	
	public void playPressed(){
		mainMenu.gameObject.SetActive (false);
		selectMode.gameObject.SetActive (true);
		checkForLevelsLocking ();
		FindObjectOfType<AdsInAppManager>().ShowIntersitialAds();
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
	}

	public void AppOfTheDayPressed(){
		FindObjectOfType<AdsInAppManager>().ShowIntersitialAds();
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
	}

	public void RateUsPressed(){
		
		FindObjectOfType<AdsInAppManager>().showRateUs ();
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
	}
	
	public void PrivacyPolicyPressed(){
		
		FindObjectOfType<AdsInAppManager>().PrivacyPolicyButtonPressed ();
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
	}
	public void MoreGamesPressed(){
		
		FindObjectOfType<AdsInAppManager>().showMoreApps ();
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
	}
	
	
	
	/// <summary>
	/// Refreshes the ten level tiles from "Level1Locked" to "Level10Locked": 0 shows a tile and its
	/// Text children at full alpha, 1 at half, and any other value leaves the tile as it is. For
	/// example, "Level3Locked" set to 1 dims levelContainers[2]. levelContainers needs at least ten
	/// entries, and every child of a tile needs a Text.
	/// </summary>
	public void checkForLevelsLocking(){
		
		for (int n=0; n<10; n++) {

			if(PlayerPrefs.GetInt ("Level"+(n+1)+"Locked")==0){
				Color col = levelContainers[n].color;
				col.a = 1f;
				levelContainers[n].color = col;
				
				
				foreach (Transform child in levelContainers[n].transform) {
					Color a = child.GetComponent<Text>().color;
					
					a.a = 1f;
					child.GetComponent<Text>().color =a;
					
				}
				
				
			}
			
			else if(PlayerPrefs.GetInt ("Level"+(n+1)+"Locked")==1){
				Color col = levelContainers[n].color;
				col.a = 0.5f;
				levelContainers[n].color = col;
				
				
				foreach (Transform child in levelContainers[n].transform) {
					Color a = child.GetComponent<Text>().color;
					
					a.a = 0.5f;
					child.GetComponent<Text>().color =a;
					
				}
				
			}
			
			


			
		}
		

		
	}
	
	public void levelSelected(int levelNumber){

		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// A missing key reads as 0, so only levels stored explicitly as 1 are refused.
		if (PlayerPrefs.GetInt ("Level"+levelNumber+"Locked")==1) {

		
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text = "LOCKED";

	
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text = "This level is locked! Complete previous levels to unlock this level.";
			


			GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
		}

		else{
		
			
			PlayerPrefs.SetInt("levelSelected",levelNumber);
			
		
			PlayerPrefs.Save ();
			
			
			Initiate.Fade("Loading", Color.black, 3.0f);
		}
		
		
	}
	
	/// <summary>
	/// Back from the level list returns to mode select, not to the main menu.
	/// </summary>
	public void levelBackPressed(){
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		selectLevel.gameObject.SetActive(false);
		selectMode.gameObject.SetActive(true);
	}
	

	
	
	
	/// <summary>
	/// 1 stores modeSelected as 1 and loads build index 1 directly; 2 stores 0 and opens the level
	/// list; any other number only plays the click.
	/// </summary>
	public void modeSelected(int num){
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		if (num == 1) {
			PlayerPrefs.SetInt("modeSelected",1);
			PlayerPrefs.Save();
			Application.LoadLevel(1);
		}
		if (num == 2) {
			
			PlayerPrefs.SetInt("modeSelected",0);
			
	
			
			PlayerPrefs.Save ();
			
			selectMode.gameObject.SetActive(false);
			selectLevel.gameObject.SetActive(true);
			
			
			
		}
		
		
	}
	
	public  void modeBackButtonPressed(){
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		
		selectMode.gameObject.SetActive(false);
		mainMenu.gameObject.SetActive(true);
		
		
	}
}

/*
 * Vehicle selection carousel: count is the 0-based index of the one vehicle shown. The arrows step
 * it between 0 and totalNumberOfCars-1, and each arrow hides at its end. Each step checks that
 * vehicle's lock flag to choose between the locked label and the select button. The select button
 * saves count as vehicleSelected and switches to mode select.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectVehicleManager : MonoBehaviour {
	
	public GameObject selectVehicle;
	public GameObject mainMenu;
	public GameObject selectMode;
	
	public GameObject[] vehicles;
	public Image nextArrow;
	public Image previousArrow;
	public int totalNumberOfCars;
	public GameObject lockedText;
	public GameObject selectButton;
	
	/// <summary>
	/// Starts at 0, which is why Start hides the previous arrow.
	/// </summary>
	private int count;
	

	
	// Use this for initialization
	void Start () {
		previousArrow.gameObject.SetActive(false);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void NextArrowPressed(){
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// vehicles needs at least totalNumberOfCars entries. Example with three cars: from count 1
		// this moves to 2, hides the next arrow and checks "car3Locked".
		if (count < totalNumberOfCars-1) {

			
			vehicles[count].gameObject.SetActive(false);
			count++;
			vehicles[count].gameObject.SetActive(true);
			
			previousArrow.gameObject.SetActive(true);
			
			
			if(count == totalNumberOfCars-1){
				nextArrow.gameObject.SetActive(false);
			}

			// Prefs keys are 1-based, so vehicle index 0 uses "car1Locked".
			int checkNum = count+1;
			
			if(PlayerPrefs.GetInt("car"+checkNum+"Locked")==1){
				
				lockedText.gameObject.SetActive(true);
				selectButton.gameObject.SetActive(false);
				
			}else{
				
				// An unset flag is written back as 0 and saved, which marks the vehicle as
				// unlocked.
				PlayerPrefs.SetInt("car"+checkNum+"Locked",0);

				
				PlayerPrefs.Save ();
				
				lockedText.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(true);
			}
			
			
		}
	}
	
	public void PreviousArrowPressed(){
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		if (count > 0) {

			
			vehicles[count].gameObject.SetActive(false);
			count--;
			vehicles[count].gameObject.SetActive(true);
			
			nextArrow.gameObject.SetActive(true);

			if(count == 0){
				previousArrow.gameObject.SetActive(false);
			}

			int checkNum = count+1;
			if(PlayerPrefs.GetInt("car"+checkNum+"Locked")==1){
				
				lockedText.gameObject.SetActive(true);
				
				selectButton.gameObject.SetActive(false);
				
			}else{
				
				PlayerPrefs.SetInt("car"+checkNum+"Locked",0);

				
				PlayerPrefs.Save ();
				
				lockedText.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(true);
			}
			
			
		}
	}
	
	public void NextButtonPressed(){
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

			PlayerPrefs.SetInt("vehicleSelected",count);

			
			PlayerPrefs.Save ();
			
			selectVehicle.gameObject.SetActive(false);
			selectMode.gameObject.SetActive(true);
			// GameObject.Find matches only active objects, so the Cars object must still be active
			// here.
			GameObject.Find ("Cars").gameObject.SetActive(false);

	}
	
	
	public void BackButtonPressed(){
        GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		selectVehicle.gameObject.SetActive(false);
		mainMenu.gameObject.SetActive(true);
		
	}
}

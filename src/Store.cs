using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour {


	public Text myBucksIndicator;

	// Use this for initialization
	void Start () {
		
		int currentCash = PlayerPrefs.GetInt ("CurrentCash");
		// An absent CurrentCash key reads as 0 and is shown as "0".
		myBucksIndicator.text = string.Empty + currentCash;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Only shows the popup and refreshes the display from prefs. The stored cash is not changed
	/// here.
	/// </summary>
	public void userCompletedChartboostVideo(){

		GameObject.Find("PopUpManager").GetComponent<PopUpManager>().DisplayPopUp();
		GameObject.Find("PopUpManager").GetComponent<PopUpManager>().popUpHeadingText.text = "Congratulations";
		GameObject.Find("PopUpManager").GetComponent<PopUpManager>().popUpMessageText.text = "You have earned 100 bucks";
	

		updateMyBucks();
	}

	public void updateMyBucks(){
		int currentCash = PlayerPrefs.GetInt ("CurrentCash");
		myBucksIndicator.text = string.Empty + currentCash;
	}
}

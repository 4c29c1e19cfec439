using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour {


	public Text myBucksIndicator;

	// Use this for initialization
	void Start () {
		
		int currentCash = PlayerPrefs.GetInt ("CurrentCash");
		// An absent CurrentCash key reads as 0 and is shown as "0".
		myBucksIndicator.text = currentCash.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Adds the 100 bucks that the popup announces to the stored cash, shows the popup and
	/// refreshes the display from prefs.
	/// </summary>
	public void userCompletedChartboostVideo(){

		PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash") + 100);
		PlayerPrefs.Save ();

		GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
		GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text = "Congratulations";
		GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text = "You have earned 100 bucks";
	

		updateMyBucks();
	}

	public void updateMyBucks(){
		int currentCash = PlayerPrefs.GetInt ("CurrentCash");
		myBucksIndicator.text = currentCash.ToString();
	}
}

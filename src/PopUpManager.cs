/*
 * One persistent popup canvas shared across scenes: callers fill popUpHeadingText and
 * popUpMessageText and call DisplayPopUp for an OK message, or call displayApplicationQuitPopup
 * for a yes/no quit prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {

	public Image okButton;
	public GameObject popUpCanvas;

	public Text popUpHeadingText;
	public Text popUpMessageText;

	public Image appQuitYesButton;
	public Image appQuitNoButton;

	static PopUpManager instance = null;

	/// <summary>
	/// Same single-instance pattern as the other managers: later copies are destroyed immediately.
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

		DontDestroyOnLoad (popUpCanvas);
		DontDestroyOnLoad (popUpHeadingText);
		DontDestroyOnLoad (popUpMessageText);
	}

	void OnDestroy () {
		if (instance == this)
			instance = null;
	}



	public void DisplayPopUp(){
		okButton.gameObject.SetActive (true);
		popUpCanvas.gameObject.SetActive(true);
		
	}
	
	
	/// <summary>
	/// Hides only the canvas and leaves the buttons as they were for the next popup.
	/// </summary>
	public void KillPopUp(){
		
		popUpCanvas.gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Hides all three buttons so that the next popup turns on only the ones it needs.
	/// </summary>
	public void OKPressed(){
		  appQuitNoButton.gameObject.SetActive(false);
		  appQuitYesButton.gameObject.SetActive(false);
		  okButton.gameObject.SetActive(false);
		
		popUpCanvas.gameObject.SetActive(false);
	}
	
	
	public void displayApplicationQuitPopup(){
	
		
			appQuitNoButton.gameObject.SetActive(true);
			appQuitYesButton.gameObject.SetActive(true);
			okButton.gameObject.SetActive(false);
			
			popUpHeadingText.text = "Alert";
			popUpMessageText.text = "Are you sure you want to quit this game?";
			
			
			popUpCanvas.gameObject.SetActive(true);
		
		
	}
	
	public void quiGame(){
		
		Application.Quit ();
	}
}

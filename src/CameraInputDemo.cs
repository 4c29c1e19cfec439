using UnityEngine;
using DG.Tweening;

/// <summary>
/// Steps along the spline: the mover waits at each stop until Up is pressed.
/// </summary>
public class CameraInputDemo : MonoBehaviour {

    private SWS.splineMove myMove;
    public string infoText = "Welcome to this customized input example";
	// Use this for initialization
	void Start () {
        myMove = gameObject.GetComponent<SWS.splineMove>();
        myMove.StartMove();
        myMove.Pause(0); //pause on first spline point
	}
	
	// Update is called once per frame
	void Update () 
    {
        //allow only if the Movement stopped
        if (myMove.tween == null || myMove.tween.IsPlaying())
            return;

        //UP
        if (Input.GetKeyDown(KeyCode.UpArrow))
            myMove.Resume();
	}

    //show information
    void OnGUI()
    {
        // The panel only appears while movement is stopped, which is also the only time Update
        // accepts Up.
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;

        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);
        // The label sits 10 px inside the 150x100 box on the right edge, starting at mid-screen
        // height.
        Rect infoRect = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        GUI.Label(infoRect, infoText);
    }

    //called by other script to display information
    public void ShowInformation(string text)
    {
        // The new text appears at the next stop, because the panel is hidden while moving.
        infoText = text;
    }
}

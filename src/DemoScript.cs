using UnityEngine;
/// <summary>
/// Draws a 100x30 button at the top-left on every GUI pass. Each press creates a new Fader object.
/// </summary>
public class DemoScript : MonoBehaviour
{
	/// <summary>
	/// Scene to load
	/// </summary>
	public string scene;
 
	/// <summary>
	/// Color to load to
	/// </summary>
	public Color loadToColor = Color.white;
 
	/// <summary>
	/// Shows a GUI buttons and loads a scene when pressed
	/// </summary>
	void OnGUI()
	{
		//Start button
		if (GUI.Button(new Rect(0, 0, 100, 30), "Start"))
			//Fade to the next scene or current scene (restart current scene)
			Initiate.Fade(scene, loadToColor, 0.5f);
	}
}

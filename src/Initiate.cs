using UnityEngine;
public static class Initiate
{
 
	/// <summary>
	/// Fade to specified scene with set color at set speed
	/// </summary>
	/// <param name="scene">scene to fade to</param>
	/// <param name="col">color to fade to</param>
	/// <param name="damp">damping of fade</param>
	public static void Fade(string scene, Color col, float damp)
	{
		// Every call creates its own Fader object, so calling again before the load finishes adds
		// another one.
		GameObject init = new GameObject();
		init.name = "Fader";
		init.AddComponent<Fader>(); //add the fader script to it
		Fader fader = init.GetComponent<Fader>();
		fader.fadeDamp = damp;
		fader.fadeScene = scene;
		fader.fadeColor = col;
		fader.start = true;
	}
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Made by Initiate.Fade. Covers the screen in fadeColor, loads fadeScene once it is fully covered,
/// then uncovers and removes itself. It survives the load it starts.
/// </summary>
public class Fader : MonoBehaviour {

	public bool start = false;
	// Share of the screen covered (or uncovered) per second.
	public float fadeDamp = 0.0f;
	public string fadeScene;
	public Color fadeColor;

	private float alpha = 0.0f;
	private bool isFadeIn = false;

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
		if (!start)
			return;

		if (!isFadeIn) {
			alpha = Mathf.Clamp (alpha + fadeDamp * Time.deltaTime, 0f, 1f);
			if (alpha == 1f) {
				isFadeIn = true;
				SceneManager.LoadScene (fadeScene);
			}
		} else {
			alpha = Mathf.Clamp (alpha - fadeDamp * Time.deltaTime, 0f, 1f);
			if (alpha == 0f)
				Destroy (gameObject);
		}
	}

	void OnGUI () {
		if (!start)
			return;

		GUI.color = new Color (fadeColor.r, fadeColor.g, fadeColor.b, alpha);
		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
	}
}

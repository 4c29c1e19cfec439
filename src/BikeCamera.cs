using UnityEngine;

/// <summary>
/// Keeps the camera behind and above the bike, looking at the rider, or at the bike while no rider
/// is set. GameLogic hands it both when it spawns the bike.
/// </summary>
public class BikeCamera : MonoBehaviour {

	public Transform target;
	public Transform BikerMan;
	public float distance = 6.0f;
	public float height = 2.5f;

	void LateUpdate () {
		if (!target)
			return;

		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt (BikerMan ? BikerMan : target);
	}
}

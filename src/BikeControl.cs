using UnityEngine;

/// <summary>
/// Marks the root of the player's bike, so that WaterLogic can tell a hit by any of its parts.
/// </summary>
public class BikeControl : MonoBehaviour {

}

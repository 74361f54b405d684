using UnityEngine;

/// <summary>
/// Shared count of spawn points already created, kept in a static field so every generCar instance
/// sees it.
/// </summary>
public class controlGeneration : MonoBehaviour {
	public static float genPoint = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (genPoint >= 50) {

				}
	}
}

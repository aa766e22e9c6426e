using UnityEngine;

/// <summary>
/// Holds an Animator field that nothing in this class sets or reads.
/// </summary>
public class Bg2 : MonoBehaviour {

	Animator pain;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

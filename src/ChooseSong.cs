using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has only an empty Start.
/// </summary>
public class ChooseSong : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}

using UnityEngine;

/// <summary>
/// Has no behavior; attaching it changes nothing.
/// </summary>
public class InputManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

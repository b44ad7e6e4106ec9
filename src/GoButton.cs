/*
 * Loads the scene named in the scene field when tapped.
 */
using UnityEngine;

public class GoButton : MonoBehaviour {
	public string scene;
	
	// Use this for initialization
	void Start () {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap () {
		Application.LoadLevel(scene);
	}
}

/*
 * On tap, leaves the current scene for SelectRange.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {
	
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		Application.LoadLevel("SelectRange");
	}
}

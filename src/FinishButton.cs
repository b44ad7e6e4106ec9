/*
 * Opens the PracticeReport scene when tapped.
 */
using UnityEngine;

public class FinishButton : MonoBehaviour {
	// Use this for initialization
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		Application.LoadLevel("PracticeReport");
	}
}

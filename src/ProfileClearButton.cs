/*
 * Clears the profile through Profile.Clear, then returns to MainMenu.
 */
using UnityEngine;

public class ProfileClearButton : MonoBehaviour {
	
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		Profile.Clear();
		Application.LoadLevel("MainMenu");
	}
}

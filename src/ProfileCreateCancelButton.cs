/*
 * Cancels profile creation, returning to SwitchProfile when profiles exist and to MainMenu when
 * none do.
 */
using UnityEngine;

public class ProfileCreateCancelButton : MonoBehaviour {
	// Use this for initialization
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		if(Profile.IdsList.Length > 0){
			Application.LoadLevel("SwitchProfile");
		}else{
			Application.LoadLevel("MainMenu");
		}
	}
}

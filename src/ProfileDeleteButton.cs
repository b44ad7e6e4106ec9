/*
 * Deletes the profile through Profile.Delete, then goes to SwitchProfile if any ids remain and to
 * MainMenu otherwise.
 */
using UnityEngine;

public class ProfileDeleteButton : MonoBehaviour {
	
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		Profile.Delete();
		
		if(Profile.IdsList.Length > 0){
			Application.LoadLevel("SwitchProfile");
		} else {
			Application.LoadLevel("MainMenu");
		}
	}
}

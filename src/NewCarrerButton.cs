/*
 * On tap, opens SwitchProfile when any profile ids exist and CreateProfile otherwise.
 */
using UnityEngine;

public class NewCarrerButton : MonoBehaviour {
	
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		if(Profile.IdsList.Length > 0){
			Application.LoadLevel("SwitchProfile");
		}else{
			Application.LoadLevel("CreateProfile");
		}
	}
}

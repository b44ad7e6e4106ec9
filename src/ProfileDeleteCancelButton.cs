/*
 * On tap, calls Profile.Revert and returns to the SwitchProfile scene.
 */
using UnityEngine;

public class ProfileDeleteCancelButton : MonoBehaviour {
	// Use this for initialization
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		Profile.Revert();
		Application.LoadLevel("SwitchProfile");
	}
}

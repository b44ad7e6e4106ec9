/*
 * On tap, stores this button's clef and that clef's saved difficulty in Options, then opens
 * SelectRange.
 */
using UnityEngine;

public class ClefButton : MonoBehaviour {
	public Clefs clef;
	
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		Options.Clef = clef;
		Options.Difficulty = Profile.GetInt("Difficulty" + clef);
		Application.LoadLevel("SelectRange");
	}
}

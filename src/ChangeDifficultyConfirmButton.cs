/*
 * Saves the chosen difficulty for the current clef, resets that clef's LastLevel to 0, then opens
 * SelectRange.
 */
using UnityEngine;

public class ChangeDifficultyConfirmButton : MonoBehaviour {
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		// Keys join a prefix with the clef name, for example "DifficultyGrand".
		Profile.SetInt("Difficulty" + Options.Clef, Options.Difficulty);
		Profile.SetInt("LastLevel" + Options.Clef, 0);
		Application.LoadLevel("SelectRange");
	}
}

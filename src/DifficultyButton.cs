/*
 * Selects a difficulty on tap and picks the next scene by comparing it with the clef's saved
 * difficulty.
 */
using UnityEngine;

public class DifficultyButton : MonoBehaviour {
	public int difficulty;
	
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		Options.Difficulty = difficulty;
		
		// The same value goes straight to SelectRange, and a different value goes to
		// ChangeDifficultyConfirm first.
		if(Profile.GetInt("Difficulty" + Options.Clef) == Options.Difficulty){
			Application.LoadLevel("SelectRange");
		}else{
			Application.LoadLevel("ChangeDifficultyConfirm");
		}
	}
}

using UnityEngine;

public class ChangeDifficultyButton : MonoBehaviour {
	public int difficulty;
	
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		// Requires a ClefButton on the parent object to know the clef.
		Clefs key = transform.parent.GetComponent<ClefButton>().clef;
		Options.Clef = key;
		Application.LoadLevel("SelectDifficulty");
	}
}

/*
 * On tap, copies the clef from the parent's ClefButton into Options and opens the SelectDifficulty
 * scene.
 */
using UnityEngine;

public class ChangeDifficultyButton : MonoBehaviour {
	public int difficulty;
	
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		Options.Clef = transform.parent.GetComponent<ClefButton>().clef;
		Application.LoadLevel("SelectDifficulty");
	}
}

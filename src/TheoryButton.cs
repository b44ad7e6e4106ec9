/*
 * On tap, stores file in Options.TheoryFile and opens the Theory scene.
 */
using UnityEngine;

public class TheoryButton : MonoBehaviour {
	public string file;
	
	void Start(){
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap(){
		Options.TheoryFile = file;
		Application.LoadLevel("Theory");
	}
}

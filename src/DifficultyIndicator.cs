/*
 * Shows a difficulty label from Difficulties in the attached TextMesh.
 */
using UnityEngine;

public class DifficultyIndicator : MonoBehaviour {
	public bool current;

	void Start () {
		// Each later step overrides the earlier one: first Options.Difficulty, then the clef's
		// saved value when current is set, then the saved value for the parent ClefButton's clef
		// whenever there is a parent.
		int index = Options.Difficulty;
		if(current){
			index = Profile.GetInt("Difficulty" + Options.Clef, 0);
		}
		
		Transform parent = transform.parent;
		if( parent != null ){
			Clefs clef = parent.GetComponent<ClefButton>().clef;
			index = Profile.GetInt("Difficulty" + clef, 0);
		}
		
		string label = Difficulties.Labels[index];
		
		GetComponent<TextMesh>().text = label;
	}
	
	// Update is called once per frame
	void Update () {
	}
}

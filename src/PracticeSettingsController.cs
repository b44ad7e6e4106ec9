using UnityEngine;

public class PracticeSettingsController : MonoBehaviour {

	void Start () {
		// Any scene with this controller starts in practice mode.
		Options.Mode = GameModes.Practice;
	}
	
	void Update () {
	
	}
}

/*
 * Defeat screen: plays the defeat music and shows the final hit and miss counts from Score.
 */
using UnityEngine;

public class DefeatController : MonoBehaviour {
	
	public TextMesh hitsField;
	public TextMesh missesField;
	
	void Start () {
		AudioManager.PlayBGS("defeat", false);
		hitsField.text = Score.Hits.ToString();
		missesField.text = Score.Misses.ToString();
	}
	
	void Update () {
	
	}
}

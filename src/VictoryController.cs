/*
 * Victory screen: plays the victory music and shows the hit and miss counts. If the level beats
 * the clef's saved one, it stores the level as that clef's furthest and as just unlocked.
 */
using UnityEngine;

public class VictoryController : MonoBehaviour {
	public TextMesh hitsField;
	public TextMesh missesField;
	
	void Start () {
		AudioManager.PlayBGS("victory", false);
		hitsField.text = Score.Hits.ToString();
		missesField.text = Score.Misses.ToString();
		
		int lastLevel = Profile.GetInt("LastLevel" + Options.Clef);
		if(lastLevel < Options.Level) {
			Profile.SetInt("LastLevel" + Options.Clef, Options.Level);
			Profile.SetInt("JustUnlockedLevel" + Options.Clef, Options.Level);
		}
	}
	
	void Update () {
	}
}

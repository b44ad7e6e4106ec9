using UnityEngine;

public class PracticeReportController : MonoBehaviour {
	public TextMesh timeField;
	public TextMesh hitsField;
	public TextMesh missesField;
	
	void Start () {
		AudioManager.PlayBGS("intro", false);
		hitsField.text = Score.Hits.ToString();
		missesField.text = Score.Misses.ToString();
		
		float t = Score.Timer;
		// Same mm:ss format as the game timer.
		timeField.text = Mathf.FloorToInt(t/60).ToString("00") + ":" + Mathf.FloorToInt(t%60).ToString("00");
	}
	
	void Update () {
	
	}
}

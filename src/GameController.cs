/*
 * Runs one round: it waits for a tap, then advances Score's timer each frame and, in Challenge
 * mode, ends the round by loading a result scene. Start resets Score and fills the briefing
 * template from Options. Update keeps play behind the tap overlay and starts the staff with its
 * first shuffle.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
  private enum States {
    TapToStart = 0,
    Running = 1
  }
  
  private States state;
  public TextMesh time;
	public GameObject overlay;
	
	public HelpButton helpButton;
	
	public Staff staff;
	public TextMesh briefing;
	public TextMesh briefingLabel;
	
	void Start () {
		Score.Reset();
		DisplayTime();
		
		if(Options.Mode == GameModes.Challenge) {
			// The briefing text is a three-line template: the goal with %r%, two error-limit
			// variants separated by '/', and the time with %m% and %s%.
			string[] lines = briefing.text.Split('\n');
			string desc = lines[0].Replace("%r%", Options.MinHits.ToString());
			string[] step = lines[1].Split('/');
			
			// A limit of 1 uses the second variant, any other nonzero limit uses the first with
			// %w% filled in, and 0 adds no line.
			if(Options.MaxSequencedErrors == 1) {
				desc = desc + "\n" + step[1];
			} else if (Options.MaxSequencedErrors != 0) {
				desc = desc + "\n" + step[0].Replace("%w%", Options.MaxSequencedErrors.ToString());
			}
			
			// For example, Time 90 gives %m% 1 and %s% 30.
			desc += "\n" + lines[2]
				.Replace("%m%", Mathf.FloorToInt(Options.Time / 60).ToString())
				.Replace("%s%", Mathf.FloorToInt(Options.Time % 60).ToString());
			
			briefing.text = desc;
		} else {
			Destroy(briefing.gameObject);
			Destroy(briefingLabel.gameObject);
		}
	}
	
	void Update () {
		if(state == States.TapToStart) {
			TouchController.IgnoreTouchsUntilNextFrame();
			if(helpButton.IsVisible()) {
				overlay.SetActiveRecursively(false);
			} else {
				overlay.SetActiveRecursively(true);
				if(Input.GetMouseButtonDown(0)) {
					Destroy(overlay);
					state = States.Running;
					staff.Shuffle();
				}
			}
		} else {
			UpdateTime();
		}
	}
	
	private void UpdateTime () {
		if(Time.time > 0) {
			Score.UpdateTimer(Time.deltaTime);
			
			if(Options.Mode == GameModes.Challenge) {
				CheckResult();
			}
			
			DisplayTime();	
		}
	}
	
	private void DisplayTime () {
		float t = 0;
		if(Options.Mode == GameModes.Challenge) {
			t = Mathf.Max(Options.Time - Score.Timer, 0);
		} else {
			t = Score.Timer;
		}
		
		// Seconds are floored, so 59.6 s shows as 00:59.
		time.text = Mathf.FloorToInt(t/60).ToString("00") + ":" + Mathf.FloorToInt(t%60).ToString("00");
	}
	
	private void CheckResult () {
		// Once time is up, MinHits 0 means there is no target and leads to the practice report;
		// otherwise the hit count picks defeat or victory.
		if(Score.Timer > Options.Time) {
			if(Options.MinHits == 0) {
				Application.LoadLevel("PracticeReport");
			} else if (Score.Hits < Options.MinHits) {
				Application.LoadLevel("Defeat");
			} else {
				Application.LoadLevel("Victory");
			}
		}
		
		// This check runs regardless of time: with both a hit target and an error limit, that many
		// misses in a row ends in defeat.
		if(Options.MinHits > 0 && Options.MaxSequencedErrors > 0 && Score.SequencedMisses >= Options.MaxSequencedErrors) {
			Application.LoadLevel("Defeat");
		}
	}
}

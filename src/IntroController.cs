using UnityEngine;

public class IntroController : MonoBehaviour {
	private float ttl;
	private float time = 5.5f;
	
	void Start () {
		ttl = Time.time + time;
		// Skips the intro music when the stored music choice is Mute.
		if(Profile.GetInt(ProfileStrings.CURRENT_BGS, -1) != (int)BGSOptions.Mute) {
			AudioManager.PlayBGS("intro", false);
		}
	}
	
	void Update () {
		// A tap or 5.5 seconds moves on to the main menu.
		if(Input.GetMouseButtonDown(0) || Time.time > ttl) {
			Application.LoadLevel("MainMenu");
		}
	}
}

using UnityEngine;

public class IntroController : MonoBehaviour {
	private float ttl;
	private float time = 5.5f;
	
	void Start () {
		ttl = Time.time + time;
		// Skips the intro music when the stored Current.Bgs value equals 4.
		if(Profile.GetInt("Current.Bgs", -1) != 4) {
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

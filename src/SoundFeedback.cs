using UnityEngine;

public class SoundFeedback : MonoBehaviour {
	public AudioClip tapSound;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Plays tapSound whenever this object receives OnTap.
	/// </summary>
	void OnTap () {
		AudioManager.PlaySFX(tapSound);
	}
}

using UnityEngine;

/// <summary>
/// Starts the named background clip on start, looping by default.
/// </summary>
public class BGSBehaviour : MonoBehaviour {
	public string clipName = "menu";
	public bool loop = true;
	
	// Use this for initialization
	void Start () {
		AudioManager.PlayBGS(clipName, loop);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

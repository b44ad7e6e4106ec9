/*
 * Restores all game options to their defaults whenever the main menu starts.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	
	void Start () {
		Options.Reset();
	}
	
	void Update () {
	
	}
}

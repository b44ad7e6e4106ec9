/*
 * Stores a typed name and, on confirmation, saves it into a new profile, then opens clef
 * selection.
 */
using UnityEngine;

public class CreateProfileController : MonoBehaviour {
	private string profileName = string.Empty;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void SetName (string newName) {
		this.profileName = newName;
	}
	
	public void CreateProfile () {
		
		if(!string.IsNullOrEmpty(profileName)) {
			// Create switches to the new id first, so Name is stored under that profile; a null or
			// empty name skips all of this.
			Profile.Create();
			Profile.SetString("Name", profileName);
			
			Application.LoadLevel("SelectClef");
		}
	}
}

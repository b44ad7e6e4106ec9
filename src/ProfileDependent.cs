/*
 * Deactivates its object in Awake when profile presence doesn't match showWhenProfile; an id below
 * 0 means there is no profile.
 */
using UnityEngine;

public class ProfileDependent : MonoBehaviour {
	public bool showWhenProfile = true;
	
	void Awake () {
		if(Profile.Id < 0) {
			if(showWhenProfile) {
				gameObject.SetActiveRecursively(false);
			}
		} else if(!showWhenProfile) {
			gameObject.SetActiveRecursively(false);
		}
	}
}

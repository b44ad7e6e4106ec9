/*
 * Deactivates its object and children in Awake unless Options.Mode equals mode.
 */
using UnityEngine;

public class ModeDependent : MonoBehaviour
{
    public GameModes mode;

	// Use this for initialization
	void Awake() {
        if (Options.Mode != mode)
        {
            gameObject.SetActiveRecursively(false);
        }
	}
}

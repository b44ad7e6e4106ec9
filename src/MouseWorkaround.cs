/*
 * Gives the object an OnMouseDown handler that does nothing.
 */
using UnityEngine;

public class MouseWorkaround : MonoBehaviour {
	void OnMouseDown(){
	}
}

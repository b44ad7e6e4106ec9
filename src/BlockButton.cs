/*
 * Registers the BackGroundBlocking touch processor with TouchController when the object starts.
 */
using UnityEngine;

public class BlockButton : MonoBehaviour {
	void Start(){
		TouchController.AddTouchProcessor(typeof(BackGroundBlocking));
	}
	
}

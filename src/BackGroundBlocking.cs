/*
 * Touch processor that calls TouchController.Block on every touch and reports the touch as
 * handled.
 */
using UnityEngine;


public class BackGroundBlocking : TouchProcessor{
	public override bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase){
		TouchController.Block();

		return true;
	}
}

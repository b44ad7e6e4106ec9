using UnityEngine;

/// <summary>
/// Processors must handle fingerId -1, and the return value is not used by the controller.
/// </summary>
public abstract class TouchProcessor
{
    //fingerId may be -1 (for mouse click)
    public abstract bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase);
}

/*
 * On tap, sends the configured message name to the target object through SendMessage.
 */
using UnityEngine;

public class SendMessageButton : MonoBehaviour {
	public GameObject target;
	public string message;
	
	void Start () {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap () {
		target.SendMessage(message);
	}
}

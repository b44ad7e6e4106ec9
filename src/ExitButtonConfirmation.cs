/*
 * Yes or No button for the exit alert: both hide the alert, and Yes also quits the application.
 */
using UnityEngine;

public class ExitButtonConfirmation : MonoBehaviour {
	public enum ButtonType {
		Yes,
		No
	}
	public ButtonType type;
	public GameObject alert;

	void Start () {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void OnTap () {
		alert.gameObject.SetActiveRecursively(false);
		if(type == ButtonType.Yes){
			Application.Quit();
		}
	}

}

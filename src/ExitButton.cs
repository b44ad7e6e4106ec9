/*
 * Opens a quit-confirmation alert on tap and pauses the game by setting Time.timeScale to 0. A
 * mouse press in a later frame clears visible and restores the time scale to 1.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
	public GameObject alert;
	public bool showOnStart = false;	
	
	private bool wasvisible = false;
	private bool visible = false;
	private bool justShown = false;
	
	/// <summary>
	/// Leaves this object active and the alert inactive.
	/// </summary>
	void Awake(){
		this.gameObject.SetActiveRecursively(false);
		this.alert.gameObject.SetActiveRecursively(false);
		
		this.gameObject.SetActiveRecursively(true);
		this.alert.gameObject.SetActiveRecursively(false);
	}

	void Start () {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}
	
	void Update () {
		if(visible != wasvisible){
			wasvisible = visible;	
		}
		
		if(visible){
			
		}
		
		
		
		// Skips the frame of the tap, so the same press does not clear visible right away.
		if(justShown){
			justShown = false;
			return;
		}
		
		if(visible && Input.GetMouseButtonDown(0)){
			visible = false;
			Time.timeScale = 1f;
		}
	}
	
	void OnTap () {
		alert.gameObject.SetActiveRecursively(true);
		justShown = true;
		Time.timeScale = 0f;
		visible = true;
	}
	
	

}

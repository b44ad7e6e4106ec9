/*
 * Staff note button that reports its note to the Staff component two levels up, either on tap or
 * when its keyboard key is pressed. Before reporting, it broadcasts Lock to every object under its
 * parent, so sibling buttons ignore input until Unlock is called. PunchColor starts a one-second
 * tint, and Update restores the normal color once that second ends.
 */
using UnityEngine;

public class NoteButton : MonoBehaviour {
	public Notes note;
	public string key;
	public Color hoverColor;
	private Color normalColor;
	private Color punchColor;
	
	private float punchTime = 1f;
	private float punchEndTime;
	private bool punching = false;
	private bool locked;
	
	//Link to staff note
	private Staff noteSymbol;
	
	// Use this for initialization
	void Start () {
		noteSymbol = transform.parent.parent.GetComponent<Staff>();
		normalColor = renderer.material.color;		
		TouchController.AddTouchProcessor(typeof(NoteButtonTouchProcessor));
	}
	
	// Update is called once per frame
	void Update () {
		//Fundido de color al puntear una nota del pentagrama.
		if (punching){
			float start = punchEndTime - punchTime;
			float t = Time.time - start/punchTime;
			renderer.material.color = Color.Lerp(punchColor, normalColor, t);
			// After punchEndTime, the original material color is restored and the effect stops.
			if (Time.time  > punchEndTime){
				renderer.material.color = normalColor;
				punching = false;
			}
		}
		
		if(Input.GetKeyDown(key)){
			OnTap();
		}
	}
	
	void OnTap () {
		if (!locked){
			// The broadcast reaches this button too, so repeated taps do nothing until Unlock.
			transform.parent.BroadcastMessage("Lock");
			noteSymbol.InputNote(note, this);
		}
	}
	
	public void Lock () {
		locked = true;
	}
	
	public void Unlock () {
		locked = false;
	}
	
	public void PunchColor(Color color){
		punchColor = color;
		punchEndTime = Time.time + punchTime;
		punching = true;
	}
}

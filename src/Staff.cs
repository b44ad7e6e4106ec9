/*
 * Shows one note on a staff and checks the player's answer. Shuffle picks a position from
 * Options.Range, plays its sound, unlocks the buttons and places the auxiliary lines. InputNote
 * compares the pressed note with the shown one, scores it, and shuffles again after a delay. A
 * staff with bassSheet set randomly hands each note to that bass staff and forwards input to it.
 */
using UnityEngine;
using System.Collections;

public class Staff : MonoBehaviour {
	private const int BOTTOM_SPACE_INDEX = 6;
	private const int TOP_SPACE_INDEX = 16;
	private const int TOP_SPACE_GRAND_INDEX = 28;
	private const int MIDDLE_C_INDEX = 17;
	
	public Transform note;
	public Transform noteRef;
	public Transform[] auxiliarLines;
	public GameObject clef;
	public Texture[] clefTextures;
	public AudioClip[] noteAudios;
	
	public int Teste;
	public Staff bassSheet;
	
	public bool isBass;
	public Transform buttons;
	private int noteIndex = -1;
	private int lastNoteIndex = -1;
	
	private bool currentIsBass;
	
	public static Notes NoteFromIndex (int index, Clefs clef) {
		// Wraps modulo 7 after adding the clef's offset, so indices 7 apart give the same note.
		return (Notes)((index + NoteOffsets.NoteOffset[(int)clef]) % 7);
	}
	
	private float noteSpacing;
	private float noteFloor;
	private float topSpaceIndex = TOP_SPACE_INDEX;
	
	void Start () {
		noteFloor = note.position.y;
		// The distance from note to noteRef, divided by the 10 steps between indices 6 and 16,
		// gives the height of one index step.
		noteSpacing = (noteRef.position.y - noteFloor) / (topSpaceIndex - BOTTOM_SPACE_INDEX);
		noteRef.gameObject.SetActiveRecursively(false);
		
		// With three auxiliary lines the floor drops by six steps, so index 6 lands at the note's
		// starting height.
		noteFloor -= auxiliarLines.Length * 2 * noteSpacing;
		
		Hide();
	}
	
	public void InputNote(Notes note, NoteButton button) {
		if(currentIsBass) {
			bassSheet.InputNote(note, button);
			return;
		}
		
		Clefs clef = Options.Clef;
		
		if(clef == Clefs.Grand) {
			if(isBass) {
				clef = Clefs.Bass;
			} else {
				clef = Clefs.Treble;
			}
		}
		
		Notes noteExpected = NoteFromIndex(noteIndex, clef);
		
		Debug.Log ("Input: " + note + " Expected: " + noteExpected);
		
		if(noteExpected == note) {
			button.PunchColor(Color.green);
			Score.AddHit();
			StartCoroutine("DelayedRightShuffle");
		} else {
			button.PunchColor(Color.red);
			button.audio.Play();
			buttons.FindChild(noteExpected.ToString()).GetComponent<NoteButton>().PunchColor(Color.green);
			StartCoroutine("DelayedWrongShuffle");
		}
	}
	
	private IEnumerator DelayedRightShuffle() {
		yield return new WaitForSeconds(Options.RightTime);
		if(isBass) {
			// A bass staff asks its parent staff to shuffle, which decides again which staff shows
			// the next note.
			transform.parent.GetComponent<Staff>().Shuffle();
		} else {
			Shuffle();
		}
	}
	
	private IEnumerator DelayedWrongShuffle() {
		yield return new WaitForSeconds(Options.ErrorTime);
		// The miss is counted only after the delay, so GameController sees a losing streak only at
		// that point.
		Score.AddMiss();
		if(isBass) {
			transform.parent.GetComponent<Staff>().Shuffle();
		} else {
			Shuffle();
		}
	}
	
	public void Shuffle() {
		if(bassSheet != null) {
			 int random = Random.Range(0,2);
			 currentIsBass = (random == 1);
			 if(currentIsBass) {
				bassSheet.Shuffle();
				Hide();
				return;
			 } else {
				 
				 bassSheet.Hide();
			 }
		}
		
		// Redraws until the index differs from the last one; at first both are -1, so it always
		// draws at least once.
		while(this.noteIndex == this.lastNoteIndex) {
			this.noteIndex = Options.Range.RandomValue; 
		}
		
		this.lastNoteIndex = this.noteIndex;
		
		Vector3 notePosition = note.position;
		
		notePosition.y = noteFloor + noteSpacing * this.noteIndex;
		
		note.position = notePosition;
		
		Clefs clef = Options.Clef;
		
		if(clef == Clefs.Grand) {
			if(isBass) {
				clef = Clefs.Bass;
			} else {
				clef = Clefs.Treble;
			}
		}
		
		// noteAudios must cover every index plus the clef's audio offset.
		int audioIndex = this.noteIndex + NoteOffsets.AudioOffset[(int)clef];
		
		audio.PlayOneShot(this.noteAudios[audioIndex]);
		
		buttons.BroadcastMessage("Unlock");
		
		Show();
		
		UpdateAuxiliarLines();
	}
	
	private void UpdateAuxiliarLines () {
		for(int i = 0; i < auxiliarLines.Length; i++) {
			Transform auxLine = auxiliarLines[i];
			
			Vector3 position = auxLine.position;
			if(this.noteIndex > topSpaceIndex + (i*2)) {
				auxLine.gameObject.SetActiveRecursively(true);
				position.y = noteFloor + noteSpacing * (topSpaceIndex + 1+ (i*2));
				auxLine.position = position;
			} else if (this.noteIndex < BOTTOM_SPACE_INDEX - (i*2)) {
				auxLine.gameObject.SetActiveRecursively(true);
				position.y = noteFloor + noteSpacing * (BOTTOM_SPACE_INDEX - 1 - (i*2));
				auxLine.position = position;
			} else {
				auxLine.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	public void Hide () {
		note.renderer.enabled = false;
		for(int i = 0; i < auxiliarLines.Length; i++) {
			Transform auxLine = auxiliarLines[i];
			auxLine.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void Show () {
		note.renderer.enabled = true;
	}
}

/*
 * Level button on the range screen. Start shows the level as open, as newly unlocked with an
 * animation, or as locked, based on the clef's saved progress. OnTap builds a Range from the
 * inspector fields and opens the staff game scene that matches the clef.
 */
using UnityEngine;

public class RangeButton : MonoBehaviour {
	public GameObject lockSymbol;
	
	public int level;
	public int[] primary;
	public bool primaryIsRange;
	public int[] secondary;
	public bool secondaryIsRange;
	public float ratio = 1f;
	public Color lockedColor;
	
	public void PlayUnlockSound(){
		AudioManager.PlaySFX(audio);
	}
	
	void Start () {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
		// Levels up to one past LastLevel are open; with LastLevel 2, level 3 is the highest open
		// one.
		if(level <= Profile.GetInt("LastLevel" + Options.Clef) + 1){
			if(level == Profile.GetInt("JustUnlockedLevel" + Options.Clef) + 1){
				animation.Play();
				// Resetting to -1 makes the unlock animation play only once.
				Profile.SetInt("JustUnlockedLevel" + Options.Clef, -1);
			}else{
				lockSymbol.SetActiveRecursively(false);
			}
		}else{
			gameObject.layer = LayerMask.NameToLayer("Default");
			renderer.material.color = lockedColor;
		}
	}
	
	void OnTap(){
		string lvl = "GameStaff";
		if (Options.Clef == Clefs.Grand){
			lvl = "GameGrandStaff";
		}
		
		Options.Level = level;
		// Options carries the level and its Range into the loaded game scene.
		Options.Range = new Range(primary, primaryIsRange, secondary, secondaryIsRange, ratio);

		Application.LoadLevel(lvl);
	}
}

/*
 * Toggles the menu background music between muted and the single "menu" clip, starting from the
 * choice saved under CURRENT_BGS and writing every change back. selectedMusic holds the non-mute
 * value to return to when unmuting.
 */
using UnityEngine;

public class AudioMenuButton : MonoBehaviour {
	private BGSOptions state;
	private BGSOptions selectedMusic;
	public Renderer icon;
	public Texture[] icons;
	private string[] bgMusics = new string[] { "menu" };
	
	void Start () {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
		AudioManager.SetBGSVolume(1f);
		selectedMusic =(BGSOptions)Profile.GetInt(ProfileStrings.CURRENT_BGS, -1);
		SetState(selectedMusic);
		// The saved value is applied before this check, so a saved Mute starts muted, while a
		// later unmute falls back to BGS1.
		if( selectedMusic == BGSOptions.Mute ){
			selectedMusic = BGSOptions.BGS1;
		}
	}
	
	private void SetState(BGSOptions newState){
		state = newState;
		switch (state){
			case BGSOptions.Mute:
				AudioManager.MuteBGS();
				break;
			default:
				// Every non-Mute state plays this same clip.
				AudioManager.PlayBGS(bgMusics[0], false, true);
				AudioManager.Unmute();
				break;
		}
		Profile.SetInt(ProfileStrings.CURRENT_BGS, (int)state);
		
	}
	
	void Update(){
		if( state == BGSOptions.Mute ){
			icon.material.mainTexture = icons[1];
		} else {
			icon.material.mainTexture = icons[0];
		}
	}
	
	void OnTap(){
		if(state == BGSOptions.Mute){
			SetState(selectedMusic);
		}else{	
			SetState(BGSOptions.Mute);
		}
	}
}

/*
 * Cycles the background music through the BGSOptions values on each tap and saves the choice under
 * CURRENT_BGS. Mute silences the music, and any other value plays the bgMusics clip at the same
 * index. Update indexes icons by the same value, so icons needs one texture per enum value.
 */
using UnityEngine;

public class AudioButton : MonoBehaviour {
	private BGSOptions state;
	public Renderer icon;
	public Texture[] icons;
	private string[] bgMusics = new string[] { "bg1", "bg2", "bg3", "bg4" };
	
	void Start () {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
		AudioManager.SetBGSVolume(1f);
		// A stored -1 means nothing has been saved yet, so the field's default, enum value 0, is
		// applied and saved.
		int s = Profile.GetInt(ProfileStrings.CURRENT_BGS, -1);
		if (s < 0){
			SetState(state);
		} else {
			SetState((BGSOptions)s);
		}
	}
	
	private void SetState(BGSOptions newState){
		state = newState;
		switch (state){
			case BGSOptions.Mute:
				AudioManager.MuteBGS();
				break;
			default:
				AudioManager.PlayBGS(bgMusics[(int)state]);
				AudioManager.Unmute();
				break;
		}
		Profile.SetInt(ProfileStrings.CURRENT_BGS, (int)state);
		
	}
	
	void Update(){
		icon.material.mainTexture = icons[(int)state];
	}
	
	void OnTap(){
		// The state wraps through every enum name; with four names, state 3 becomes 0.
		SetState((BGSOptions)(((int)state+1) % System.Enum.GetNames(typeof(BGSOptions)).Length));
	}
}

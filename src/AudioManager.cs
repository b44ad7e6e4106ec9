using UnityEngine;

/// <summary>
/// One object kept across scenes with two sources: background music (BGS) and sound effects (SFX).
/// </summary>
public class AudioManager : MonoBehaviour {
	private const string SOUNDS_FOLDER = "Sounds/";
	
	private static AudioManager _instance = null;
	private static AudioManager instance {
		get {
			if(_instance == null) {
				GameObject gameobj = new GameObject("AudioManager");
				DontDestroyOnLoad(gameobj);
				_instance = gameobj.AddComponent<AudioManager>();
				_instance.bgs = gameobj.AddComponent<AudioSource>();
				_instance.sfx = gameobj.AddComponent<AudioSource>();
			}
			return _instance;
		}
	}
	
	private AudioSource bgs;
	private AudioSource sfx;
	
	public static void PlayBGS (string name) {
		PlayBGS(name, true);
	}
	
	public static void PlayBGS (string name, bool loop) {
		PlayBGS(name, loop, false);
	}
	
	/// <summary>
	/// With keep, a clip that is already playing as the background goes on as it is.
	/// </summary>
	public static void PlayBGS (string name, bool loop, bool keep) {
		AudioSource source = instance.bgs;
		if(keep && source.isPlaying && source.clip.name == name) {
			return;
		}
		source.clip = Resources.Load(SOUNDS_FOLDER + name, typeof(AudioClip)) as AudioClip;
		source.loop = loop;
		source.Play();
	}
	
	public static void MuteBGS () {
		instance.bgs.mute = true;
	}
	
	public static void Unmute () {
		instance.bgs.mute = false;
	}
	
	public static void SetBGSVolume (float volume) {
		instance.bgs.volume = volume;
	}
	
	public static void PlaySFX (AudioClip clip) {
		instance.sfx.PlayOneShot(clip);
	}
	
	public static void PlaySFX (AudioSource source) {
		source.Play();
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Replaces the TextMesh text with `text` only when running on one of the listed platforms;
/// elsewhere the text set in the scene stays.
/// </summary>
public class PlatformAlternativeText : MonoBehaviour {
	public string text;
	public RuntimePlatform[] platform = {
			RuntimePlatform.LinuxPlayer,
			RuntimePlatform.OSXDashboardPlayer,
			RuntimePlatform.OSXEditor,
			RuntimePlatform.OSXPlayer,
			RuntimePlatform.OSXWebPlayer,
			RuntimePlatform.WindowsEditor,
			RuntimePlatform.WindowsPlayer,
			RuntimePlatform.WindowsWebPlayer
	};
	
	/// <summary>
	/// Does nothing when there is no TextMesh on this object.
	/// </summary>
	void Awake () {
		TextMesh textField = GetComponent<TextMesh>();
		
		if(textField == null) {
			return;
		}
		
		List<RuntimePlatform> list = new List<RuntimePlatform>(platform);
		if ( list.Contains(Application.platform) ) {
			textField.text = text;
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}

/*
 * Shows one value of the current profile, read by key and type, as its TextMesh text.
 */
using UnityEngine;

public class ProfileValue : MonoBehaviour {
	public enum ValueTypes {
		StringValue = 0,
		FloatValue = 1,
		IntValue = 2,
		BoolValue = 3
	}
	
	public ValueTypes type;
	public string key;
	
	void Start () {
		// Missing keys show the getters' defaults: empty text, 0 or False.
		string v = string.Empty;
		
		switch(type) {
			case ValueTypes.StringValue:
				v = Profile.GetString(key);
			break;
			
			case ValueTypes.IntValue:
				v = Profile.GetInt(key).ToString();
			break;
			
			case ValueTypes.FloatValue:
				v = Profile.GetFloat(key).ToString();
			break;
			
			case ValueTypes.BoolValue:
				v = Profile.GetBool(key).ToString();
			break;
		}
		
		GetComponent<TextMesh>().text = v;
	}
}

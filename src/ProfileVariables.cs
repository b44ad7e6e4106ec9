/*
 * Fills %key% placeholders in its TextMesh text with values of the current profile, each read with
 * the type at the same array index.
 */
using UnityEngine;

public class ProfileVariables : MonoBehaviour {
	public enum ValueTypes {
		StringValue = 0,
		FloatValue = 1,
		IntValue = 2,
		BoolValue = 3
	}
	
	public ValueTypes[] types;
	public string[] keys;
	
	void Start () {
		string tempText = GetComponent<TextMesh>().text;
		
		for(int i = 0; i < keys.Length; i++) {
			string v = string.Empty;
			// The types array must have at least as many entries as keys.
			ValueTypes type = types[i];
			string key = keys[i];
			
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
			
			// For example, key Hits with value 3 turns "Hits: %Hits%" into "Hits: 3".
			tempText = tempText.Replace("%" + key + "%", v);
		}
		
		GetComponent<TextMesh>().text = tempText;
	}
}

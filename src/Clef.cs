using UnityEngine;

public class Clef : MonoBehaviour {
	public Texture[] clefTextures;
	
	// Use this for initialization
	void Start () {
		// Texture order must follow the Clefs enum values.
		renderer.material.mainTexture = clefTextures[(int)Options.Clef];
	}
}

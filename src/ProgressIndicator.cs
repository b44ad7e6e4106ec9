/*
 * Shifts its texture horizontally by the clef's saved last level: 0 gives an offset of 0.5, 3
 * gives 0.25 and 6 gives 0.
 */
using UnityEngine;

public class ProgressIndicator : MonoBehaviour {
  private const int LEVELS_COUNT = 6;
	
	void Start () {
		Clefs clef = transform.parent.GetComponent<ClefButton>().clef;
		renderer.material.mainTextureOffset = new Vector2(0.5f - Profile.GetInt("LastLevel" + clef) / (float)LEVELS_COUNT * 0.5f, 0);
	}
	
	void Update () {
	
	}
}

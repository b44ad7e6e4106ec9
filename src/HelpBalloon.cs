using UnityEngine;

/// <summary>
/// Holds the balloon text, which PlatformAlternativeBalloon may replace during Awake.
/// </summary>
public class HelpBalloon : MonoBehaviour
{
    public GameObject textArea;

    public string text;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

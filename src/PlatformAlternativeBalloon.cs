/*
 * In Awake, replaces the sibling HelpBalloon's text with its own when the game runs on a listed
 * platform; without a HelpBalloon it does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformAlternativeBalloon : MonoBehaviour
{
    public string text;
    /// <summary>
    /// The default list covers the desktop players, the editors and the web players.
    /// </summary>
    public RuntimePlatform[] platform = { RuntimePlatform.LinuxPlayer, RuntimePlatform.OSXDashboardPlayer, RuntimePlatform.OSXEditor, RuntimePlatform.OSXPlayer, RuntimePlatform.OSXWebPlayer, RuntimePlatform.WindowsEditor, RuntimePlatform.WindowsPlayer, RuntimePlatform.WindowsWebPlayer };

    void Awake()
    {
        HelpBalloon helpBalloon = GetComponent<HelpBalloon>();

        if (helpBalloon == null)
        {
            return;
        }

        List<RuntimePlatform> platformList = new List<RuntimePlatform>(platform);

        if (platformList.Contains(Application.platform))
        {
            helpBalloon.text = text;
        }
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

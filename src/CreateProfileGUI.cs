/*
 * Shows a text field for a profile name, cuts it to 20 characters and hands it to
 * CreateProfileController on every GUI event.
 */
using UnityEngine;

public class CreateProfileGUI : MonoBehaviour
{
    public GUISkin skin;
    public GameObject nameFieldPlaceholder;

    private Rect nameFieldRect;

    private CreateProfileController controller;

    private string profileName = string.Empty;
    
    // Use this for initialization
	void Start () {
        controller = GetComponent<CreateProfileController>();

        nameFieldRect = GUIHelper.PlaceholderToRect(nameFieldPlaceholder);
    }
	
	// Update is called once per frame
	void Update () {
	}

    void OnGUI()
    {
        GUIHelper.MakeRelative();
        GUI.skin = skin;

        GUI.SetNextControlName("ProfileName");
        profileName = GUI.TextField(nameFieldRect, profileName);
        // Pasting 25 characters keeps the first 20; shorter names pass unchanged.
        profileName = profileName.Substring(0, Mathf.Min(20, profileName.Length));

        controller.SetName(profileName);
    }
}

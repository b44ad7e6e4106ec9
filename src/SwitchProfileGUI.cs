/*
 * Shows each stored profile as a button in a scrolling list, with an X button beside it. Either
 * button first makes that profile current through Profile.Switch, then plays a click and loads
 * SelectClef or DeleteProfileConfirm. The profile list is read once at Start.
 */
using UnityEngine;

public class SwitchProfileGUI : MonoBehaviour
{
    public GUISkin skin;
    public AudioClip clickAudio;
    public GameObject listPlaceholder;

    private Rect listRect;

    public GameObject itemPlaceholder;

    private Rect itemRect;

    public GameObject deleteButtonPlaceholder;
    private Rect deleteButtonRect;

    /// <summary>
    /// The loop indexes names by the position in ids, so both arrays must have the same order and
    /// length.
    /// </summary>
    private int[] ids;
    private string[] names;

    private Vector2 listScroll = Vector3.zero;
    
    // Use this for initialization
	void Start () {
        ids = Profile.IdsList;
        names = Profile.GetStringList("Name");

        listRect = GUIHelper.PlaceholderToRect(listPlaceholder);
        itemRect = GUIHelper.PlaceholderToRect(itemPlaceholder);
        deleteButtonRect = GUIHelper.PlaceholderToRect(deleteButtonPlaceholder);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnGUI()
    {
        GUI.skin = skin;
        GUIHelper.MakeRelative();

        // The backing box reaches 10 units past the list at the top and bottom, and 10 to its
        // left.
        Rect boundingRect = listRect;
        boundingRect.x -= 10;
        boundingRect.y -= 10;
        boundingRect.height += 20;
        GUI.Box(boundingRect, string.Empty);

        Rect viewRect = listRect;
        viewRect.width = itemRect.width;
        // The content is at least as tall as the visible list and otherwise one item height per
        // profile: 8 profiles at 60 units give 480.
        viewRect.height = Mathf.Max(viewRect.height, names.Length * itemRect.height);

        listScroll = GUI.BeginScrollView(listRect, listScroll, viewRect, false, true);
        for (int i = 0; i < ids.Length; i++)
        {
            // Rows stack down from the placeholder's y, in scroll-content coordinates.
            Rect r = new Rect(itemRect.x, itemRect.y + (i * itemRect.height), itemRect.width, itemRect.height);
            if (GUI.Button(r, names[i]))
            {
                Profile.Switch(ids[i]);

                AudioManager.PlaySFX(clickAudio);
                
                Application.LoadLevel("SelectClef");
            }

            r = new Rect(deleteButtonRect.x, deleteButtonRect.y + (i * deleteButtonRect.height), deleteButtonRect.width, deleteButtonRect.height);
            if (GUI.Button(r, "X"))
            {
                Profile.Switch(ids[i]);

                AudioManager.PlaySFX(clickAudio);

                Application.LoadLevel("DeleteProfileConfirm");
            }
        }

        GUI.EndScrollView();
    }
}

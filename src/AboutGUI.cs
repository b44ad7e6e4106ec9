/*
 * Scrolls credit lines from a text asset upward through a placeholder area, one line at a time.
 * OnGUI measures the first line on a repaint. Update then raises offset at velocity until that
 * height has passed, moves the line to the end of the list and restarts at zero, so the credits
 * loop without end.
 */
using UnityEngine;
using System.Collections.Generic;

public class AboutGUI : MonoBehaviour
{
    public GUISkin skin;
    public TextAsset text;

    public GameObject creditsPlaceholder;

    private Rect creditsRect;
    
    private float velocity = 50f;

    private List<string> contentList;
    private string[] content;

    private bool heightCalculated;
    private float height;

    private float offset;

	// Use this for initialization
	void Start () {
        creditsRect = GUIHelper.PlaceholderToRect(creditsPlaceholder);
        contentList = new List<string>(text.text.Split('\n'));
        content = contentList.ToArray();

        // Starting at minus the area height places the first line just below the visible area, so
        // the credits enter from the bottom.
        offset = -creditsRect.height;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (heightCalculated)
        {
            offset += velocity * Time.deltaTime;

            // With velocity 50 and a measured height of 25, a line leaves the top after half a
            // second.
            if (offset >= height)
            {
                string first = contentList[0];
                contentList.RemoveAt(0);
                contentList.Add(first);
                content = contentList.ToArray();

                offset = 0f;
                heightCalculated = false;
            }
        }
    }

    void OnGUI()
    {
        GUIHelper.MakeRelative();
        GUI.skin = skin;

        //Customized scrollable group
        GUI.BeginGroup(creditsRect);
        // The area's top rises by offset while its height grows by the same amount, so its bottom
        // edge stays on the group's bottom edge.
        GUILayout.BeginArea(new Rect(0f, -offset, creditsRect.width, creditsRect.height + offset));

        GUILayout.BeginVertical();

        foreach (string i in content)
        {
            GUIStyle style = skin.label;
            // Lines "1:Title" and "2:Title" use the title styles and show only the text after the
            // first colon. Any other line, even "Music: X", is shown whole in the label style.
            string[] line = i.Split(':');
            string str = i;

            if (line.Length > 1)
            {
                switch (line[0])
                {
                    case "1":
                        style = skin.GetStyle("title1");
                        str = line[1];

                        break;

                    case "2":
                        style = skin.GetStyle("title2");
                        str = line[1];

                        break;
                }
            }

            GUILayout.Label(str, style);

            // Only the first line drawn is measured, because the flag is set right after it.
            // Update doesn't move anything until this has happened.
            if (Event.current.type == EventType.Repaint && !heightCalculated)
            {
                height = GUILayoutUtility.GetLastRect().height + skin.label.margin.bottom;
                heightCalculated = true;
            }
        }

        GUILayout.EndVertical();

        GUILayout.EndArea();
        GUI.EndGroup();
    }
}

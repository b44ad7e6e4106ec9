/*
 * Renders the theory text chosen by Options.TheoryFile as titled labels and images inside a scroll
 * view over a placeholder area. On desktop and web platforms the GUILayout scroll view scrolls
 * itself. Elsewhere, Update drives scrollPosition from drags with inertia after release, and OnGUI
 * only displays that position. The total content height, summed once on the first repaint, bounds
 * the manual scrolling.
 */
using UnityEngine;
using System.Collections.Generic;

public class TheoryGUI : MonoBehaviour
{
    private const string THEORY_FOLDER = "Theory/";

    public GUISkin skin;

    public GameObject contentPlaceholder;

    private Rect contentRect;

    private string[] content;

    private float currentVelocity = 0f;
    private float lastMouseY;

    private Vector2 scrollPosition = Vector2.zero;
    /// <summary>
    /// Each frame after the finger lifts the velocity is multiplied by this factor; 10 becomes 7,
    /// then 4.9, and it stops once it falls below dampingThreshold.
    /// </summary>
    private float scrollDamping = 0.7f; //0 a 1.0, sendo 0 - perda completa da inércia; 1.0 - sem perda.
    private float dampingThreshold = 1f;

    private bool heightCalculated = false;
    private float height;

    private RuntimePlatform[] noScrollPlatform = { RuntimePlatform.LinuxPlayer, RuntimePlatform.OSXDashboardPlayer, RuntimePlatform.OSXEditor, RuntimePlatform.OSXPlayer, RuntimePlatform.OSXWebPlayer, RuntimePlatform.WindowsEditor, RuntimePlatform.WindowsPlayer, RuntimePlatform.WindowsWebPlayer };
    private List<RuntimePlatform> noScrollPlatformList;
    
	// Use this for initialization
	void Start () {
        noScrollPlatformList = new List<RuntimePlatform>(noScrollPlatform);

        contentRect = GUIHelper.PlaceholderToRect(contentPlaceholder);

        // The text asset must exist under Resources/Theory; its text is split into one entry per
        // line.
        TextAsset file = Resources.Load(THEORY_FOLDER + Options.TheoryFile) as TextAsset;
        
        content = file.text.Split('\n');

        // Seeds the last y so the first frame's drag delta is measured from the current pointer
        // position.
        lastMouseY = Input.mousePosition.y;
    }
	
	// Update is called once per frame
	void Update () {
        //No scroll caso Desktop ou Web
        if (noScrollPlatformList.Contains(Application.platform))
        {
            return;
        }

        //Atualiza velocidade atual
        if (Input.GetMouseButton(0))
        {
            // Converts pixel movement to reference units: on a 1280-pixel-high screen, a 20-pixel
            // upward drag gives 20 × 640 / 1280 = 10, so the content follows the finger.
            currentVelocity = -((lastMouseY - Input.mousePosition.y) * GUIHelper.GetSize().y / Screen.height);
        }
        lastMouseY = Input.mousePosition.y;

        //Atualiza posição
        if (!Input.GetMouseButtonDown(0) && (currentVelocity != 0f))
        {
            // The press frame never reaches here, so the gap between the last recorded y and the
            // new press point isn't applied. While the button is held the factor is 1, so each
            // step is just that frame's drag.
            currentVelocity = currentVelocity * (Input.GetMouseButton(0) ? 1f : scrollDamping);
            scrollPosition.y += currentVelocity;
            
            // The threshold is checked after the step, so the last small movement still applies.
            if (Mathf.Abs(currentVelocity) < dampingThreshold)
            {
                currentVelocity = 0f;
            }

            //Colisão da scrollbar
            if (scrollPosition.y < 0)
            {
                scrollPosition.y = 0f;
                currentVelocity = 0f;
            }
            // Stops where the bottom of the content meets the bottom of the area.
            if (scrollPosition.y > height - contentRect.height)
            {
                scrollPosition.y = height - contentRect.height;
                currentVelocity = 0f;
            }
        }
	}

    void OnGUI()
    {
        GUIHelper.MakeRelative();
        GUI.skin = skin;

        //Customized scrollable group
        GUI.BeginGroup(contentRect);

        if (noScrollPlatformList.Contains(Application.platform))
        {
            scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(contentRect.width), GUILayout.Height(contentRect.height));
        }
        else
        {
            // The returned position is dropped so a drag inside the view can't override the
            // position Update sets.
            GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(contentRect.width), GUILayout.Height(contentRect.height));
        }

        GUILayout.BeginVertical();

        foreach (string i in content)
        {
            GUIStyle style = skin.label;
            // Uses the same prefix rules for titles. "image:Name" shows the texture from
            // Theory/Name, and Resources.Load is called for it on every OnGUI pass.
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

                    case "image":
                        str = line[1];

                        break;
                }
            }

            if (line[0] == "image")
            {
                GUILayout.Box(Resources.Load(THEORY_FOLDER + str) as Texture);
            }
            else
            {
                GUILayout.Label(str, style);
            }

            // Each line adds its height during the first repaint; the flag is set after the loop,
            // so each line is counted once.
            if (Event.current.type == EventType.Repaint && !heightCalculated)
            {
                height += GUILayoutUtility.GetLastRect().height + skin.label.margin.bottom;
            }
        }

        if (!heightCalculated && Event.current.type == EventType.Repaint)
        {
            heightCalculated = true;
        }

        GUILayout.EndVertical();
        GUILayout.EndScrollView();
        GUI.EndGroup();
    }

    private void ScrollMovement()
    {

    }
}

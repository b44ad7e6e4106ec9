/*
 * Lets the player pick a clef and which staff positions to practise, with a click sound whenever a
 * choice changes. PlayPractice turns these choices into Options (clef, range, and zero for
 * MaxSequencedErrors and MinHits). It then loads the staff scene that fits the clef.
 */
using UnityEngine;

public class PracticeSettingsGUI : MonoBehaviour
{
    public GUISkin skin;
    public AudioClip clickAudio;

    /// <summary>
    /// The order must follow the Clefs enum, since the selected index is cast straight to Clefs.
    /// </summary>
    public Texture[] clefs;

    private Rect nameFieldRect;

    public GameObject selectClefPlaceholder;
    private Rect selectClefRect;
    private int selectedClef = 0;

    public GameObject rangeLinesTogglePlaceholder;
    private Rect rangeLinesToggleRect;

    public GameObject rangeSpacesTogglePlaceholder;
    private Rect rangeSpacesToggleRect;

    public GameObject rangeAuxTogglePlaceholder;
    private Rect rangeAuxToggleRect;

    private bool rangeLines = true;
    private bool rangeSpaces = true;
    private bool rangeAux = false;
    
	// Use this for initialization
	void Start () {
        selectClefRect = GUIHelper.PlaceholderToRect(selectClefPlaceholder);

        rangeLinesToggleRect = GUIHelper.PlaceholderToRect(rangeLinesTogglePlaceholder);
        rangeSpacesToggleRect = GUIHelper.PlaceholderToRect(rangeSpacesTogglePlaceholder);
        rangeAuxToggleRect = GUIHelper.PlaceholderToRect(rangeAuxTogglePlaceholder);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        GUIHelper.MakeRelative();
        GUI.skin = skin;

        int oldClef = selectedClef;
        // Passing clefs.Length as the column count puts every clef in one row.
        selectedClef = GUI.SelectionGrid(selectClefRect, selectedClef, clefs, clefs.Length, skin.FindStyle("SelectionGrid"));
        if (selectedClef != oldClef)
        {
            AudioManager.PlaySFX(clickAudio);
        }

        // Lines is disabled while Spaces is off, and Spaces while Lines is off, so the player
        // can't clear both. Since both start on, the range always gets at least one set.
        if (!rangeSpaces)
        {
            GUI.enabled = false;
        }

        bool oldLines = rangeLines;
        rangeLines = GUI.Toggle(rangeLinesToggleRect, rangeLines, "Linhas");
        if (rangeLines != oldLines)
        {
            AudioManager.PlaySFX(clickAudio);
        }

        // GUI.enabled is reset before each toggle so one toggle's lock doesn't carry over to the
        // next.
        GUI.enabled = true;
        if (!rangeLines)
        {
            GUI.enabled = false;
        }

        bool oldSpaces = rangeSpaces;
        rangeSpaces = GUI.Toggle(rangeSpacesToggleRect, rangeSpaces, "Espaços");
        if (rangeSpaces != oldSpaces)
        {
            AudioManager.PlaySFX(clickAudio);
        }

        GUI.enabled = true;
        if (!rangeLines && !rangeSpaces)
        {
            GUI.enabled = false;
        }
        
        bool oldAux = rangeAux;
        rangeAux = GUI.Toggle(rangeAuxToggleRect, rangeAux, "Incluir Suplementares");
        if (rangeAux != oldAux)
        {
            AudioManager.PlaySFX(clickAudio);
        }
    }

    void PlayPractice()
    {
        //Indicar pauta
        Options.Clef = (Clefs)selectedClef;

        //Indica linhas e espaços
        Range range = new Range();

        //Linhas e espaços
        if (rangeLines)
        {
            // The Lines choice adds odd offsets and Spaces adds even ones; the Aux toggle widens
            // each set with further values.
            range.AddPrimaryValues(new int[] { 7, 9, 11, 13, 15 });
            if (rangeAux)
            {
                range.AddPrimaryValues(new int[] { 1, 3, 5, 17, 19, 21 });
            }
        }
        if (rangeSpaces)
        {
            range.AddPrimaryValues(new int[] { 6, 8, 10, 12, 14, 16 });
            if (rangeAux)
            {
                range.AddPrimaryValues(new int[] { 0, 2, 4, 6, 16, 18, 20, 22 });
            }
        }

        Options.Range = range;
        Options.MaxSequencedErrors = 0;
        Options.MinHits = 0;

        //Ativar game apropriado
        if (selectedClef == (int)Clefs.Grand) //Ambas
        {
            // Grand uses its own scene; every other clef shares GameStaff.
            Application.LoadLevel("GameGrandStaff");
        }
        else
        {
            Application.LoadLevel("GameStaff");
        }
    }
}

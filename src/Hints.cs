using UnityEngine;

public class Hints : MonoBehaviour
{
    public TextMesh[] hints;
	
    public Clefs clef = Clefs.Treble;
    public bool fixedClef = false;

	// Use this for initialization
	void Start ()
    {
        if (!fixedClef)
        {
            clef = Options.Clef;
        }

        //Se usuário escolheu sem dicas, então destroi
        if (!Options.ShowHints)
        {
            // Destroy only happens at the end of the frame, so the loop below still runs and sets
            // the texts.
            Destroy(gameObject);            
        }

        //Ações para cada nota da pauta
        foreach (TextMesh i in hints)
        {
            // Each hint object's name must be a whole-number staff position, or int.Parse throws.
            int offset = int.Parse(i.name);

            Range range = Options.Range;

            //Se a nota está desativada, remove o objeto
            if (!range.HasValue(offset))
            {
                Destroy(i.gameObject);
                continue;
            }

            // The clef offset moves the staff position into a note name, and the modulo wraps it
            // into the names table.
            i.text = NoteNames.Names[(offset + NoteOffsets.NoteOffset[(int)clef]) % NoteNames.Names.Length];
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
}

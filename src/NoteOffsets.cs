/// <summary>
/// Both arrays need one entry per clef index, four in all.
/// </summary>
public class NoteOffsets
{
	/* Offsets usados para ajustar el sonido y la nota al ejecutarse
	 * la correción de sostenidos y bemoles */
    // Offsets desde DO
    public readonly static int[] AudioOffset =
    {
		12,		//Clave de Sol
		0,
		6,		//Clave de Fa
		0
	};
    
    // Offsets para dibujar la nota en el pentagrama
    public readonly static int[] NoteOffset =
    {
		2,	//Clave de Sol
		4,
		3,  //Clave de Fa
		4
	};
}

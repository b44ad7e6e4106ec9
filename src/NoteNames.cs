/// <summary>
/// Indexes 0 to 6 name the seven natural notes, starting from Dó.
/// </summary>
public class NoteNames
{
    // Notes sound fileNames
    public readonly static string[] Names =
    {	"Dó",
		"Ré",
		"Mi",
		"Fá",
		"Sol",
		"Lá",
		"Si"
	};
}

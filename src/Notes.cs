/// <summary>
/// Same order as NoteNames; the note buttons are named after these values.
/// </summary>
public enum Notes
{
	Do,
	Re,
	Mi,
	Fa,
	Sol,
	La,
	Si
}

/// <summary>
/// Indexes NoteOffsets and the clef textures; Grand shows both staves.
/// </summary>
public enum Clefs
{
	Treble,
	Bass,
	Alto,
	Grand
}

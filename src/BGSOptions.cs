/// <summary>
/// The first four index AudioButton's clips; Mute is 4.
/// </summary>
public enum BGSOptions
{
	BGS1,
	BGS2,
	BGS3,
	BGS4,
	Mute
}

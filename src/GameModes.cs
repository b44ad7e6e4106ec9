/// <summary>
/// The two modes of play; the Finish button's ModeDependent is given Practice.
/// </summary>
public enum GameModes
{
	Challenge,
	Practice
}

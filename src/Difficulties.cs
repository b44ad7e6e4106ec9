/// <summary>
/// Display labels for the difficulty levels, indexed by difficulty number from 0 to 3.
/// </summary>
public class Difficulties
{
	public readonly static string[] Labels = {
		"Elementar",
		"Fácil",
		"Médio",
		"Difícil"
	};
}

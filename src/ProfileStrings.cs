public class ProfileStrings
{
	/// <summary>
	/// The key of the stored background music choice, used by the audio buttons and the intro.
	/// </summary>
	public const string CURRENT_BGS = "Current.Bgs";
}

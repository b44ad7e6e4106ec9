public class ProfileStrings
{
	/// <summary>
	/// Same key that the audio buttons write as a literal.
	/// </summary>
	public const string CURRENT_BGS = "Current.Bgs";
}

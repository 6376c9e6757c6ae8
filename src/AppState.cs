namespace DiaConvNET
{
	/// <summary>
	/// State shared by the screens: sFormID is the ID ("C2", "C3") of the screen last loaded.
	/// </summary>
	public class AppState
	{
		public static string sFormID;
	}
}

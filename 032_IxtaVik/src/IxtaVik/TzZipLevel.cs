/*
 * Lists zip levels with localized labels; the explicit values are 0, 1, 5 and 9.
 */
namespace IxtaVik
{
	public enum TzZipLevel
	{
		[TzLocalizationAttribute(534350, "None")]
		None = 0,

		[TzLocalizationAttribute(150282, "Fast")]
		Fast = 1,

		[TzLocalizationAttribute(150283, "Normal")]
		Normal = 5,

		[TzLocalizationAttribute(150284, "Maximum")]
		Maximum = 9
	}
}

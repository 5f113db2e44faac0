namespace IxtaVik
{
	/// <summary>
	/// Values follow member order from 0 to 2, so reordering changes any stored value.
	/// </summary>
	public enum TzXMLBackupState
	{
		[TzLocalizationAttribute(3441, "No")]
		Never,
		[TzLocalizationAttribute(3442, "Only when data changed")]
		WhenChanged,
		[TzLocalizationAttribute(3443, "Always")]
		Always,
		// The names the XML wizard uses: Default is processed only when forced, KeepOnlyLast
		// when the data changed since the last backup, Override always.
		Default = Never,
		KeepOnlyLast = WhenChanged,
		Override = Always
	}
}

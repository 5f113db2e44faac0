namespace PelriDor
{
	/// <summary>
	/// String IDs of the grid's filter and column dialogs. A loaded language replaces the texts
	/// that the controls start with.
	/// </summary>
	public enum TzTranslation
	{
		FilterTitle = 520060,
		OK = 520061,
		Cancel = 520062,
		Clear = 520063,
		ColumnChooser = 520064,
		ResetColumns = 520065,
		EqualTo = 520057,
		Like = 520066,
		Journalist = 520067,
		Reporter = 520068
	}
}

namespace PelriDor
{
	/// <summary>
	/// String IDs of the grid's filter and column dialogs. A loaded language replaces the texts
	/// that the controls start with. The dialogs take the IDs that their read-only twins
	/// (TzFormFilterReadOnly, TzFieldChooserReadOnly) bind for the same captions.
	/// </summary>
	public enum TzTranslation
	{
		FilterTitle = 520025,
		OK = 520000,
		Cancel = 520001,
		Clear = 520024,
		ColumnChooser = 520011,
		ResetColumns = 520012,
		EqualTo = 520057,
		Like = 520066,
		Journalist = 520067,
		Reporter = 520068
	}
}

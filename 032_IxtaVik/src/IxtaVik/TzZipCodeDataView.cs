/*
 * Lists the zip code view's columns, each linked through TzItem to a TzZipCodeFilter field.
 */
namespace IxtaVik
{
	/// <summary>
	/// ZipCodeView
	/// </summary>
	public enum TzZipCodeDataView
	{
		[TzItem(TzZipCodeFilter.zipcodeID), TzSelectField(true, false, -1)]
		zipcodeID,
		/// <summary>
		/// zip is 1 here but 2 in TzZipCodeFilter, so columns are matched by TzItem and not by
		/// number.
		/// </summary>
		[TzItem(TzZipCodeFilter.zip), TzSelectField(true, 0), TzTextCriteria(TzFilterDependentType.Client), TzOrderField()]
		zip,
		[TzItem(TzZipCodeFilter.city), TzSelectField(true, 1), TzTextCriteria(TzFilterDependentType.Client), TzOrderField()]
		city,
		[TzItem(TzZipCodeFilter.country), TzSelectField(true, 2), TzCriteriaField(TzFilterDependentType.Client), TzOrderField()]
		country
	}
}

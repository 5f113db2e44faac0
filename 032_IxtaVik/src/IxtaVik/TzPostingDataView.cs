/*
 * Lists the columns of a posting view. Each member points through TzItem at a TzPostingFilter or
 * TzPostingFrnFilter member and adds selection, criteria and ordering attributes. Values run 0 to
 * 59 without gaps, and postingCostCenterFID is the one alias. The int that positions a member in
 * TzSelectField runs 0 to 23, then 25 and 26; the other members pass -1 as the last argument.
 * Several TzOrderField attributes name members of this same enum, so those members cannot be
 * renamed or removed without editing them.
 */
using TzCommon;
	
namespace IxtaVik {
	/// <summary> 
	/// Class describes PostingDataView of ObbenixWeb database
	/// </summary>	
	public enum TzPostingDataView {	
		/// <summary>
		/// The first members select with (true, false, -1). transactionFID also gets a client
		/// criterion and TzOrderField, and vatFID gets a client TzLinkCriteria.
		/// </summary>
		[TzItem(TzPostingFilter.postingID), TzSelectField(true, false, -1)]
		postingID = 0,
		[TzItem(TzPostingFilter.transactionFID), TzSelectField(true,false, -1), TzOrderField, TzCriteriaField(TzFilterDependentType.Client)]
		transactionFID = 1,
		[TzItem(TzPostingFilter.invoiceFID), TzSelectField(true,false, -1)]
		invoiceFID = 2,
		[TzItem(TzPostingFilter.vatFID), TzSelectField(true,false, -1), TzLinkCriteria(TzFilterDependentType.Client)]
		vatFID = 3,
		/// <summary>
		/// costCenterFID has no TzSelectField, only a client link criterion. Its alias
		/// postingCostCenterFID shares value 4 but, as a separate field, carries none of these
		/// attributes.
		/// </summary>
		[TzItem(TzPostingFilter.costCenterFID), TzLinkCriteria(TzFilterDependentType.Client)]
		costCenterFID = 4,
		/// <summary>The posting's cost center under the name the server's posting view reads it by.</summary>
		postingCostCenterFID = costCenterFID,
		[TzItem(TzPostingFrnFilter.currencyFID), TzSelectField(true, false,-1)]
		currencyFID = 5,
		[TzItem(TzPostingFilter.amount), TzCriteriaField(TzFilterDependentType.Client), TzSelectField(true, false, -1)]
		amount = 6,
		[TzItem(TzPostingFilter.fcAmount), TzCriteriaField(TzFilterDependentType.Client), TzSelectField(true, false, -1)]
		fcAmount = 7,
		[TzItem(TzPostingFilter.vatFcAmount), TzCriteriaField(TzFilterDependentType.Client), TzSelectField(true, false, -1)]
		vatFcAmount = 8,
		[TzItem(TzPostingFilter.isDebit), TzSelectField(true, false, -1)]
		isDebit = 9,
		/// <summary>
		/// grossAmount and isInvisible (33) carry only TzItem and a client TzCriteriaField, with no
		/// TzSelectField or TzOrderField.
		/// </summary>
		[TzItem(TzPostingFrnFilter.grossAmount), TzCriteriaField(TzFilterDependentType.Client)]
		grossAmount = 10,
        /// <summary>
        /// personRoleFID is the only member before docNum whose TzSelectField starts with false.
        /// </summary>
        [TzItem(TzPostingFrnFilter.personRoleFID), TzCriteriaField(TzFilterDependentType.Client), TzSelectField(false, false, -1), TzOrderField]
		personRoleFID = 11,
		[TzItem(TzPostingFilter.postingIndex), TzCriteriaField(TzFilterDependentType.Client), TzSelectField(true, false, -1), TzOrderField]
		postingIndex = 12,
		/// <summary>
		/// docNum is the only member whose criterion depends on FiscalYear rather than Client. Its
		/// TzOrderField lists transactionFID and postingIndex after two true flags.
		/// </summary>
		[TzItem(TzPostingFrnFilter.docNum), TzSelectField( true, 0), TzCriteriaField(TzFilterDependentType.FiscalYear), TzOrderField(true, true, TzPostingDataView.transactionFID, TzPostingDataView.postingIndex)]
		docNum = 13,
		/// <summary>
		/// docDate's TzOrderField names modifyDate, transactionFID and postingIndex, and
		/// modifyDate's own TzOrderField names the last two. The attributes thus chain back to
		/// those two members.
		/// </summary>
		[TzItem(TzPostingFrnFilter.docDate), TzSelectField(true,1), TzDateTimeJockerCriteria,TzOrderField(TzPostingDataView.modifyDate, TzPostingDataView.transactionFID, TzPostingDataView.postingIndex)]
		docDate = 14,
		/// <summary>
		/// docType passes true to TzTextCriteria, while text, freeCode, partyName, freeInvoiceNum
		/// and freePartyNum use the one-argument form.
		/// </summary>
		[TzItem(TzPostingFrnFilter.docType), TzSelectField(true, 2), TzTextCriteria(TzFilterDependentType.Client, true), TzOrderField]
		docType = 15,
		[TzItem(TzPostingFrnFilter.accountCode), TzSelectField(true, 3), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		accountCode = 16,
		[TzItem(TzPostingFrnFilter.contraAccount), TzSelectField(true, 4), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		contraAccount = 17,
		[TzItem(TzPostingFrnFilter.costCenterCode), TzSelectField(false, 5), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		costCenterCode = 18,
		[TzItem(TzPostingFrnFilter.partyNum), TzSelectField (false, 6), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		partyNum = 19,
		[TzItem(TzPostingFrnFilter.invoiceNum), TzSelectField(false, 7), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		invoiceNum = 20,
		[TzItem(TzPostingFilter.text), TzSelectField(true, 8), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
		text = 21,
		/// <summary>
		/// The debit and credit display amounts come from TzPostingFrnFilter, whereas vatAmount at
		/// position 11 comes from TzPostingFilter.
		/// </summary>
		[TzItem(TzPostingFrnFilter.debitDisplayAmount), TzSelectField(true, 9), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		debitDisplayAmount = 22,
		[TzItem(TzPostingFrnFilter.creditDisplayAmount), TzSelectField(true, 10), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		creditDisplayAmount = 23,
        [TzItem(TzPostingFilter.vatAmount), TzSelectField(true, 11), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		vatAmount = 24,
		[TzItem(TzPostingFrnFilter.vatCode), TzSelectField(true, 12), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		vatCode = 25,
		[TzItem(TzPostingFrnFilter.currencyCode), TzSelectField(false, 13), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		currencyCode = 26,
		[TzItem(TzPostingFrnFilter.grossFcAmount), TzSelectField(false, 14), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		grossFcAmount = 27,
		[TzItem(TzPostingFilter.exchangeRate), TzSelectField(false, 15), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		exchangeRate = 28,
		[TzItem(TzPostingFilter.freeCode), TzSelectField(false, 16), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
		freeCode = 29,
		[TzItem(TzPostingFrnFilter.userName), TzSelectField(false, 17), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		userName = 30,
		/// <summary>
		/// modifyDate passes false, false where docNum passes true, true, both before the same two
		/// members.
		/// </summary>
		[TzItem(TzPostingFrnFilter.modifyDate), TzSelectField(false, 18), TzDateTimeJockerCriteria, TzOrderField(false, false, TzPostingDataView.transactionFID, TzPostingDataView.postingIndex)]
		modifyDate = 31,
		/// <summary>
		/// isConfirmed and isDeleted are the two members passing a second bool to TzCriteriaField:
		/// true for isConfirmed, false for isDeleted.
		/// </summary>
		[TzItem(TzPostingFrnFilter.isConfirmed), TzSelectField(false, 19), TzCriteriaField(TzFilterDependentType.Client, true), TzOrderField]
		isConfirmed = 32,
		[TzItem(TzPostingFilter.isInvisible), TzCriteriaField(TzFilterDependentType.Client)]
		isInvisible = 33,
		[TzItem(TzPostingFilter.vatPercent)	, TzSelectField(false, false, -1), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		vatPercent = 34,
		/// <summary>
		/// invoiceDate, docDate and modifyDate are the three members with TzDateTimeJockerCriteria.
		/// </summary>
		[TzItem(TzPostingFrnFilter.invoiceDate), TzSelectField(false, false, -1), TzDateTimeJockerCriteria, TzOrderField]
		invoiceDate = 35,
		[TzItem(TzPostingFrnFilter.partyName), TzSelectField(false, false, -1), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
		partyName = 36,
		[TzItem(TzPostingFrnFilter.transactionTypeFID), TzSelectField(true, false, -1)]
		transactionTypeFID = 37,
		[TzItem(TzPostingFrnFilter.freeInvoiceNum), TzSelectField(false, 20), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
		freeInvoiceNum = 38,
		[TzItem(TzPostingFrnFilter.freePartyNum), TzSelectField(false, 21), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
		freePartyNum = 39, 
		/// <summary>
		/// debitFcAmount and creditFcAmount read debitGrossFCAmount and creditGrossFCAmount.
		/// TzItem, not the member name, names the source.
		/// </summary>
		[TzItem(TzPostingFrnFilter.debitGrossFCAmount), TzSelectField(false,false, -1)]
		debitFcAmount = 40,
		[TzItem(TzPostingFrnFilter.creditGrossFCAmount), TzSelectField(false, false, -1)]
		creditFcAmount = 41,
		/// <summary>
		/// accountFID, vatAccountFID and vatAcquisitionAccountFID pass true, true, -1 to
		/// TzSelectField. hasAnyDocument, debitGrossAmount, creditGrossAmount and barCode pass
		/// false, true, -1.
		/// </summary>
		[TzItem(TzPostingFilter.accountFID), TzSelectField(true, true, -1)]
		accountFID = 42,
		[TzItem(TzPostingFilter.vatAccountFID), TzSelectField(true, true, -1)]
		vatAccountFID = 43,
		[TzItem(TzPostingFrnFilter.userFID), TzSelectField(true, false, -1)]
		userFID = 44,
		[TzItem(TzPostingFilter.postingTypeFID), TzSelectField(true, false, -1)]
		postingTypeFID = 45,
		[TzItem(TzPostingFrnFilter.isDeleted), TzSelectField(false, false, -1), TzCriteriaField(TzFilterDependentType.Client, false), TzOrderField]
		isDeleted = 46,
		[TzItem(TzPostingFrnFilter.followingCostCenterCode), TzSelectField(false, false, -1), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		followingCostCenterCode = 47,
		[TzItem(TzPostingFrnFilter.hasAnyDocument), TzSelectField(false, true, -1), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		hasAnyDocument = 48,
        [TzItem(TzPostingFrnFilter.bankLinked), TzSelectField(false, false, -1), TzCriteriaField(TzFilterDependentType.Client)]
		bankLinked = 49,
		[TzItem(TzPostingFrnFilter.isOrigin), TzSelectField(true, false, -1)]
		isOrigin = 50,
		/// <summary>
		/// hasAccrual is the only member giving a position (22) in the three-argument form.
		/// hasValuation continues with 23 and anyBarCode with 25.
		/// </summary>
		[TzItem(TzPostingFrnFilter.hasAccrual), TzSelectField(false, true, 22), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		hasAccrual = 51,
		[TzItem(TzPostingFrnFilter.hasValuation), TzSelectField(false, 23), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		hasValuation = 52,
		[TzItem(TzPostingFrnFilter.debitGrossAmount), TzSelectField(false, true, -1), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		debitGrossAmount = 53,
		[TzItem(TzPostingFrnFilter.creditGrossAmount), TzSelectField(false, true, -1), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		creditGrossAmount = 54,
		[TzItem(TzPostingFrnFilter.barCode), TzSelectField(false, true, -1), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		barCode = 55,
		[TzItem(TzPostingFrnFilter.anyBarCode), TzSelectField(false, 25), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
		anyBarCode = 56,
        [TzItem(TzPostingFrnFilter.invoiceRemarks), TzSelectField(false, 26), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
        invoiceRemarks = 57,
        [TzItem(TzPostingFrnFilter.isInCostCenterTransaction), TzSelectField(false, false, -1), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
        isInCostCenterTransaction = 58,
        /// <summary>
        /// The highest value is 59, so a new column takes 60 unless it is meant as an alias.
        /// </summary>
        [TzItem(TzPostingFilter.vatAcquisitionAccountFID), TzSelectField(true, true, -1)]
        vatAcquisitionAccountFID = 59,
    } //TzPostingDataView
} //IxtaVik

/*
 * Declares the enumerations, delegates and string-ID constants that the rest of the program uses
 * as keys, and ties many members to metadata through attributes. Filter enums marked with
 * TzSetupTable list one table's columns through TzField, TzJoin and TzReference. Their Frn
 * companions, marked with a second true argument, hold further columns for the same table.
 * DataView enums point each member at a Filter or Frn member with TzItem and add select, criteria
 * and order flags. The licence, joker, month and text enums carry string IDs, licence codes or
 * TzCommandError values instead. Many enums number their members by position, so member order is
 * part of each value.
 */
using System;

namespace IxtaVik
{
	#region TzLSVJokers
	/// <summary>
	/// Each member's attribute pairs a string ID, a dollar token and a display name with an invoice
	/// filter member. Numbering starts at 1, so invoiceText through remarks are 2 to 7 and the
	/// default value 0 names no member. The names match TzPAIN001Jokers but the values drift apart
	/// from invoiceText on: it is 2 here and 3 there. Casting one enum to the other therefore picks
	/// a different member.
	/// </summary>
	public enum TzLSVJokers
	{
		[TzFieldJoker(530500, "$1", "Invoice Date", TzInvoiceFilter.invoiceDate)]
		invoiceDate = 1,
		[TzFieldJoker(530501, "$3", "Invoice Text", TzInvoiceFilter.text)]
		invoiceText,
		[TzFieldJoker(530502, "$4", "Supplier Invoice#", TzInvoiceFilter.freeInvoiceNum)]
		supplierInvoiceNum,
		[TzFieldJoker(530503, "$5", "Invoice#", TzInvoiceFilter.invoiceNum)]
		invoiceNum,
		[TzFieldJoker(530504, "$6", "Payslip Code", TzInvoiceFilter.payslipCode)]
		payslipCode,
		[TzFieldJoker(530505, "$7", "Party Name", TzInvoiceFrnFilter.partyName)]
		partyName,
		[TzFieldJoker(530307, "$8", "Remarks", TzInvoiceFilter.remarks)]
		remarks,
	}
	#endregion

	#region TzLSVPPaymentType
	/// <summary>
	/// Values are fixed explicitly from 0, so reordering the members keeps their numbers.
	/// </summary>
	public enum TzLSVPPaymentType
	{
		ESR = 0,
		IPI = 1,
	    LSVPlus = 2,
	}
	#endregion

	#region TzLSVTransactionType
	/// <summary>
	/// Each value equals the number in its name, so casting to int gives 875 or 890 directly.
	/// </summary>
	public enum TzLSVTransactionType
	{
		TA875 = 875,
		TA890 = 890
	};
	#endregion

	#region TzLanguageDataView
	/// <summary>
	/// Each member maps through TzItem to a column of TzLanguageFilter or TzLanguageFrnFilter, and
	/// the member name and target can differ: countryID points at languageID. The key uses the
	/// three-argument TzSelectField form with -1. The second argument runs 0, 1, 2 over code, name
	/// and isDefault. Criteria on those three are declared dependent on the client.
	/// </summary>
	public enum TzLanguageDataView
	{
		[TzItem(TzLanguageFilter.languageID)]
		[TzSelectField(true, false, -1)]
		countryID = 0,

		[TzItem(TzLanguageFilter.clientFID)]
		clientFID,

		[TzItem(TzLanguageFilter.code)]
		[TzSelectField(true, 0)]
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzOrderField]
		code,

		[TzItem(TzLanguageFilter.name)]
		[TzSelectField(true, 1)]
		[TzTextCriteria(TzFilterDependentType.Client)]
		[TzOrderField]
		name,

		[TzItem(TzLanguageFrnFilter.isDefault)]
		[TzSelectField(true, 2)]
		[TzCriteriaField(TzFilterDependentType.Client)]
		[TzOrderField]
		isDefault,
	}
	#endregion

	#region TzLanguageFilter
	/// <summary>
	/// Columns in declaration order are languageID 0, clientFID 1, code 2 and name 3. The two
	/// numbers after TzFieldType.String bound code to 1 to 3 characters and name to 1 to 35.
	/// clientFID and code are the coincidence fields, and clientFID joins to
	/// TzClientFilter.clientID.
	/// </summary>
	[TzSetupTable(TzTable.Language)]
	public enum TzLanguageFilter
	{
		[TzDescription("Language unique identifier", TzRequieredState.requiered)]
		[TzField("languageID", TzFieldType.Integer1m)]
		languageID,

		[TzDescription("Link to Client", TzRequieredState.optional)]
		[TzField("clientFID", TzFieldType.Integer1m)]
		[TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
		[TzCoincedenceField]
		clientFID,

		[TzDescription("Language code", TzRequieredState.requiered)]
		[TzField("code", TzFieldType.String, 1, 3)]
		[TzCoincedenceField]
		[TzLocalizationAttribute(7000, "code")]
		code,

		[TzDescription("Language name", TzRequieredState.requiered)]
		[TzField("name", TzFieldType.String, 1, 35)]
		name,
	    /// <summary>
	    /// ClientFID and ClientFiD are other names for clientFID (1), but ClientID and its two
	    /// spellings are 4, a separate value, so swapping them selects another member. Members from
	    /// here on carry no attributes. Because names share values, ToString on 1 may return any of
	    /// clientFID, ClientFID or ClientFiD. Attributes read through the name ToString gives can
	    /// therefore come back empty.
	    /// </summary>
	    ClientFID = clientFID,
	    ClientFiD = clientFID,
	    ClientID = 4,
	    clientID = ClientID,
	    CLIENTID = ClientID,
	    DefAppID = 5,
	    ID = 6,
	    ISO_CODE = 7,
	}
	#endregion

	#region TzLanguageFrnFilter
	/// <summary>
	/// clientGUID is resolved by following clientFID to TzClientFilter.GUID. defLanguageFID and
	/// isDefault each also name a TzCriteriaFilter member. convertedCode has the same 1 to 3
	/// character bounds as code.
	/// </summary>
	[TzSetupTable(TzTable.Language, true)]
	public enum TzLanguageFrnFilter
	{
		[TzReference("clientGUID", TzLanguageFilter.clientFID, TzClientFilter.GUID)]
		clientGUID,

		[TzField("defLanguageFID", TzFieldType.Integer1m, TzCriteriaFilter.defLanguageFID)]
		defLanguageFID,

		[TzField("isDefault", TzFieldType.False, TzCriteriaFilter.isDefaultLanguage)]
		isDefault,

		[TzField("convertedCode", TzFieldType.String, 1, 3, false)]
		[TzLocalizationAttribute(533113, "Code before convertion")]
		convertedCode,
	};
	#endregion

	#region TzLicenseAction
	/// <summary>
	/// None, AskUpdate and AutoUpdate are 0, 1 and 2 by position; the upper-case names below share
	/// those values, so each pair compares equal.
	/// </summary>
	public enum TzLicenseAction
	{
		None,
		AskUpdate,
		AutoUpdate,
		// The licence client's names: no action, buy a new licence, wait for the automatic renewal.
		NONE = None,
		PURCHASE = AskUpdate,
		WAIT_AUTO_RENEW = AutoUpdate,
	}
	#endregion

	#region TzLicenseGroupType
	/// <summary>
	/// Every member's TzLicenseGroup attribute names the member itself. The first seven pass true,
	/// and the last five pass a four-character code string instead.
	/// </summary>
	public enum TzLicenseGroupType
	{
		[TzLicenseGroup(true, TzLicenseGroupType.NONE)]
		NONE,
		[TzLicenseGroup(true, TzLicenseGroupType.Misc)]
		Misc,
		[TzLicenseGroup(true, TzLicenseGroupType.MasterData)]
		MasterData,
		[TzLicenseGroup(true, TzLicenseGroupType.COA)]
		COA,
		[TzLicenseGroup(true, TzLicenseGroupType.Client)]
		Client,
		[TzLicenseGroup(true, TzLicenseGroupType.PartyAddress)]
		PartyAddress,
		[TzLicenseGroup(true, TzLicenseGroupType.GenerealLedger)]
		GenerealLedger,
		[TzLicenseGroup("3000", TzLicenseGroupType.Receivables)]
		Receivables,
		[TzLicenseGroup("2000", TzLicenseGroupType.Payables)]
		Payables,
		[TzLicenseGroup("1010", TzLicenseGroupType.Budgeting)]
		Budgeting,
		[TzLicenseGroup("1130", TzLicenseGroupType.ReportDesigner)]
		ReportDesigner,
		[TzLicenseGroup("1070", TzLicenseGroupType.Consolidation)]
		Consolidation
	}
	#endregion

	#region TzLicenseItemType
	/// <summary>
	/// Each member's attribute type differs by area, and most repeat the member itself as their
	/// argument. Values are implicit, from NONE at 0 to APIUsers at 58. Inserting or moving a
	/// member renumbers everything after it, including the aliases that point at it.
	/// </summary>
	public enum TzLicenseItemType
	{
		[TzNONELicenseItem]
		NONE,

		[TzUserAccountLicenseItem]
		UserAccount,

		/// <summary>
		/// Country through MDReports share TzMDLicenseItem, while NONE, UserAccount and Currency
		/// each use an attribute type of their own.
		/// </summary>
		[TzMDLicenseItem(TzLicenseItemType.Country)]
		Country,

		[TzCurrencyLicenseItem]
		Currency,

		[TzMDLicenseItem(TzLicenseItemType.Language)]
		Language,

		[TzMDLicenseItem(TzLicenseItemType.Bank)]
		Bank,

		[TzMDLicenseItem(TzLicenseItemType.BankAccount)]
		BankAccount,

		[TzMDLicenseItem(TzLicenseItemType.Depreciation)]
		Depreciation,

		[TzMDLicenseItem(TzLicenseItemType.InterestRate)]
		InterestRate,

		[TzMDLicenseItem(TzLicenseItemType.NumberRange)]
		NumberRange,

		[TzMDLicenseItem(TzLicenseItemType.Partner)]
		Partner,

		[TzMDLicenseItem(TzLicenseItemType.PaymentType)]
		PaymentType,

		[TzMDLicenseItem(TzLicenseItemType.PaymentTerm)]
		PaymentTerm,

		[TzMDLicenseItem(TzLicenseItemType.ReminderLevel)]
		ReminderLevel,

		[TzMDLicenseItem(TzLicenseItemType.VATCode)]
		VATCode,

		[TzMDLicenseItem(TzLicenseItemType.ZipCode)]
		ZipCode,

		[TzMDLicenseItem(TzLicenseItemType.MDReports)]
		MDReports,

		[TzClientLicenseItem]
		Client,

		[TzUserClientLicenseItem]
		UserClient,

		[TzFiscalYearLicenseItem]
		FiscalYear,

		[TzClientModeLicenseItem(TzLicenseItemType.ClientReports)]
		ClientReports,


		[TzCOALicenseItem(TzLicenseItemType.ChartOfAccounts)]
		ChartOfAccounts,

		/// <summary>
		/// CostCenter passes a code string besides the item; ChartOfAccounts and COAReports pass
		/// only the item.
		/// </summary>
		[TzCOALicenseItem("1020", TzLicenseItemType.CostCenter)]
		CostCenter,

		[TzCOALicenseItem(TzLicenseItemType.COAReports)]
		COAReports,


		[TzPartyLicenseItem]
		PartyAddress,

		[TzPartyAddressLicenseItem(TzLicenseItemType.Import)]
		Import,

		[TzPartyAddressLicenseItem(TzLicenseItemType.Export)]
		Export,

		[TzPartyAddressLicenseItem(TzLicenseItemType.PartyAddressReports)]
		PartyAddressReports,


		[TzTransactionLicenseItem]
		GeneralTransaction,

		[TzGenerealLedgerLicenseItem(TzLicenseItemType.MoneyTransaction)]
		MoneyTransaction,

		[TzGenerealLedgerLicenseItem(TzLicenseItemType.GLReports)]
		GLReports,

		[TzRecurrentTransactionLicenseItem]
		RecurrentTransaction,

		[TzCockpitLicenseItem]
		Cockpit,

		[TzReceivablesLicenseItem(TzLicenseItemType.SalesInvoice)]
		SalesInvoice,

		[TzReceivablesLicenseItem(TzLicenseItemType.SalesManualPayment)]
		SalesManualPayment,

		[TzReceivablesLicenseItem(TzLicenseItemType.SalesPaymentRun)]
		SalesPaymentRun,

		[TzReceivablesLicenseItem(TzLicenseItemType.ESR)]
		ESR,

		[TzReceivablesLicenseItem(TzLicenseItemType.ReminderRun)]
		ReminderRun,

		[TzReceivablesLicenseItem(TzLicenseItemType.ReceivablesReports)]
		ReceivablesReports,

		/// <summary>
		/// LSV is the only receivables item that passes a code string besides itself.
		/// </summary>
		[TzReceivablesLicenseItem("3010", TzLicenseItemType.LSV)]
		LSV,


		[TzPayablesLicenseItem(TzLicenseItemType.PurchaseInvoice)]
		PurchaseInvoice,

		[TzPayablesLicenseItem(TzLicenseItemType.PurchaseManualPayment)]
		PurchaseManualPayment,

		[TzPayablesLicenseItem(TzLicenseItemType.PurchasePaymentRun)]
		PurchasePaymentRun,

		[TzPayablesLicenseItem(TzLicenseItemType.PayablesReports)]
		PayablesReports,


		[TzBudgetingLicenseItem(TzLicenseItemType.Budgeting)]
		Budgeting,

		[TzBudgetingLicenseItem(TzLicenseItemType.BudgetingReports)]
		BudgetingReports,


		[TzReportingSystemLicenseItem(TzLicenseItemType.OtherReports)]
		OtherReports,

		[TzReportDesignerLicenseItem]
		ReportDesigner,

		[TzConsolidationLicenseItem(TzLicenseItemType.Consolidation)]
		Consolidation,

		[TzReportingSystemLicenseItem(TzLicenseItemType.Document)]
		Document,

		[TzReceivablesLicenseItem(TzLicenseItemType.InvoiceReport)]
		InvoiceReport,

		/// <summary>
		/// The client-dependent attribute takes a TzUserClientFilter column, one or two code
		/// strings, the item itself and, for some items, two more code strings. Each of these items
		/// also carries a string ID from 536100 up.
		/// </summary>
		[TzClientDependentLicenseItem(TzUserClientFilter.useObbenixScan, "2100", "2110", TzLicenseItemType.ObbenixScan, "4000", "4010")]
		[TzLocalizationAttribute(536100, "Obbenix Scan")]
		ObbenixScan,

		[TzClientDependentLicenseItem(TzUserClientFilter.useEInvoice, "2200", "2210", TzLicenseItemType.EInvoice)]
		[TzLocalizationAttribute(536101, "E-Invoice")]
		EInvoice,

		[TzClientDependentLicenseItem(TzUserClientFilter.useDocuWare, "4000", TzLicenseItemType.DocuWare)]
		[TzLocalizationAttribute(536102, "DocuWare")]
		DocuWare,

		[TzClientDependentLicenseItem(TzUserClientFilter.useObbenixArchive, "1100", "1110", TzLicenseItemType.ObbenixArchive, "2100", "2110")]
		[TzLocalizationAttribute(536104, "Obbenix Archive")]
		ObbenixArchive,

		[TzClientDependentLicenseItem(TzUserClientFilter.useDMS, "4000", "4010", TzLicenseItemType.DMS)]
		[TzLocalizationAttribute(536105, "DMS")]
		DMS,

		[TzMiscLicenseItem("5000", TzLicenseItemType.WebApplication)]
		[TzLocalizationAttribute(536106, "Web Application")]
		WebApplication,

		/// <summary>
		/// WebUsersPackage (57) and APIUsers (58) are the last members numbered by position.
		/// Aliases below refer to them by name, so ApiUserPackage, tz_li_ApiUser,
		/// tz_li_WebUserPackage and WebUserPackage take 57 or 58.
		/// </summary>
		[TzWebUserPackage]
		[TzLocalizationAttribute(536107, "Web User Packages")]
		WebUsersPackage,

		[TzApiUser]
		[TzLocalizationAttribute(536108, "REST/API User Packages")]
		APIUsers,
	    // Names the other code uses; those set to a member above are other spellings of that item.
	    ApiUserPackage = APIUsers,
	    ConsolidationIntercompany = Consolidation,
	    /// <summary>
	    /// Each explicit number here equals the member's position in the whole list counting
	    /// aliases, so 59, 60, 63, 64 and 75 to 80 belong to no member. Adding three members above
	    /// APIUsers would make it 61, equal to this member, and the two would become aliases of
	    /// each other.
	    /// </summary>
	    DMS_NoSAPStorage = 61,
	    DMS_ReadOnly = 62,
	    DMSObbenixArchive = ObbenixArchive,
	    MaxUsersClients = UserClient,
	    ObbenixDW = 65,
	    ObbenixIDP = 66,
	    ObbenixWeb = 67,
	    PelvaTorPrint = 68,
	    Reporting = 69,
	    SAP_B1 = 70,
	    TMP10 = 71,
	    TMP30 = 72,
	    TMP40 = 73,
	    TMP50 = 74,
	    tz_li_ApiUser = APIUsers,
	    tz_li_Users = UserAccount,
	    tz_li_WebUserPackage = WebUsersPackage,
	    UserAccounts = UserAccount,
	    Users = UserAccount,
	    WebUserPackage = WebUsersPackage,
	    ZAM_BilltoBank = 81,
	}
	#endregion

	#region TzLicenseProtectResult
	/// <summary>
	/// Each of the first seventeen members maps to a TzCommandError through its attribute; only
	/// NotLicensed passes the extra true argument. After the explicit OK = 0 and NotLicensed = 1,
	/// values count on by position, ending with ClientRestrictionAmount at 16.
	/// </summary>
	public enum TzLicenseProtectResult
	{
		[TzCommandErrorAttribute(TzCommandError.OK)]
		OK = 0,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_NO_LICENSE, true)]
		NotLicensed = 1,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_WRONG_INSTALLATION_CODE)]
		WrongInstallationCode,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_WRONG_INSTALLATION_NODE)]
		WrongInstallationNode,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_WRONG_PRODUCT_NODE)]
		WrongProductGroupNode,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_EMERGENCY_DATE_EXPIERED)]
		EmergencyDateExpiered,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_GLOBAL_RESTRICTION_COUNT_CHECK)]
		RestrictionAmount,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_CANT_START_NETWORK_SERVER)]
		MobilityLicense,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_MOBILE_SYNC_DATE_EXPIERED)]
		MobilitySyncDateExpiered,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_MOBILE_USER_RESTRICTION_COUNT)]
		MobilityUserRestrictionCount,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_ALREADY_USED_BY_ANOTHER_UUL)]
		LicenseAlreadyUsedByAnotherUUL,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_UUL_EMPTY)]
		LicenseUULEmpty,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_UUL_SAME_INSTALL_KEY)]
		LicenseUULSameInstallKey,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_COMPANY_LICENSE_KEY_DUPLICATED)]
		LicenseCodeDuplication,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_EXPIRED)]
		LicenseExpired,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_SERVER_INSTANCE_LICENSE_KEY_DUPLICATED)]
		LicenseCodeDuplicationInServerInstances,

		[TzCommandErrorAttribute(TzCommandError.LICENSE_GLOBAL_CLIENT_RESTRICTION_COUNT_CHECK)]
		ClientRestrictionAmount,
	    /// <summary>
	    /// Explicit numbering resumes at 17, directly after ClientRestrictionAmount, so an
	    /// attributed member added above would take 17 and share it with ClientDisable. These
	    /// twelve members, 17 to 28, have no TzCommandErrorAttribute.
	    /// </summary>
	    ClientDisable = 17,
	    DevicesExceeded = 18,
	    E_MOBILELC_EXPIRED = 19,
	    EmergencyExpired = 20,
	    ExpiredLicense = 21,
	    LoksTwiceOrMore = 22,
	    MaxClientRights = 23,
	    NoInstallationData = 24,
	    OpenError = 25,
	    PathsOfLoks2 = 26,
	    WrongInstallation = 27,
	    WrongProduct = 28,
	};
	#endregion

	#region TzLicenseRole
	/// <summary>
	/// Normal and Mobility are set explicitly to 0 and 1; the three names below share those values,
	/// so NonMobileLicense is also the default value.
	/// </summary>
	public enum TzLicenseRole
	{
		Normal   = 0,
		Mobility = 1,
		// The licence client's names.
		MOBILE = Mobility,
		MobileClientLicense = Mobility,
		NonMobileLicense = Normal,
	}
	#endregion

	#region TzLicenseStatus
	/// <summary>
	/// All eleven values are explicit, 0 to 10; Demo is 0 and so is what an unassigned field holds.
	/// </summary>
	public enum TzLicenseStatus
	{
		Demo = 0,		
		Normal = 1,
		Stopped = 2,
		Emergency = 3,
	    Active = 4,
	    LicenseNotFound = 5,
	    NotActive = 6,
	    OK = 7,
	    S_DEMO = 8,
	    S_NORMAL = 9,
	    valid = 10,
	}
	#endregion

	#region TzLicenseType
	/// <summary>
	/// The named types are spaced by hundreds and RESERVED_UNKNOWN is 0. default(TzLicenseType) and
	/// an unassigned field therefore read as RESERVED_UNKNOWN rather than Normal.
	/// </summary>
	public enum TzLicenseType
	{
		Normal = 100,
		Rental = 200,
		Demo = 300,
		/// <summary>A rental licence that only refers to another one; it is to be bought.</summary>
		RENTAL_REFERENCE = 400,
		/// <summary>The licence file names no type.</summary>
		RESERVED_UNKNOWN = 0,
	}
	#endregion

	#region TzLiquidityGroup
	/// <summary>
	/// Numbering starts at 1, so 0 names no member. Only the first four carry a string ID, 532900
	/// to 532903 in member order. CashInHand through InterestedIn have no localization attribute.
	/// </summary>
	public enum TzLiquidityGroup
	{
		[TzLocalizationAttribute(532900, "Liquid Assets")]
		LiquidAssets = 1,
		[TzLocalizationAttribute(532901, "Receivables")]
		Receivables = 2,
		[TzLocalizationAttribute(532902, "Stock")]
		Stock = 3,
		[TzLocalizationAttribute(532903, "Credit Capital")]
		CreditCapital = 4,
	    CashInHand = 5,
	    DeferredLiabilities = 6,
	    ImmediatePayable = 7,
	    InterestedIn = 8,
	};
	#endregion

	#region TzLiquidityGroupTypeFilter
	/// <summary>
	/// The two columns are liquidityGroupTypeID 0 and name 1, which is 1 to 32 characters and the
	/// coincidence field. ID and Nr add 2 and 3 without column attributes.
	/// </summary>
	[TzSetupTable(TzTable.LiquidityGroupType)]
	public enum TzLiquidityGroupTypeFilter
	{
		[TzField("liquidityGroupTypeID", TzFieldType.Integer1m)]
		liquidityGroupTypeID,

		[TzField("name", TzFieldType.String, 1, 32)]
		[TzCoincedenceField]
		name,
	    ID = 2,
	    Nr = 3,
	};
	#endregion

	#region TzLiquidityGroupTypeFrnFilter
	/// <summary>
	/// locName is the only attributed member and names TzCriteriaFilter.liquidityGroupTypeName;
	/// name and Text are 1 and 2 with no column attributes.
	/// </summary>
	[TzSetupTable(TzTable.LiquidityGroupType, true)]
	public enum TzLiquidityGroupTypeFrnFilter
	{
		[TzField("locName", TzFieldType.String, TzCriteriaFilter.liquidityGroupTypeName)]
		locName,
	    name = 1,
	    Text = 2,
	};
	#endregion

	#region TzLocLanguageFilter
	/// <summary>
	/// The explicit int base is the default underlying type anyway; values are locLanguageID 0,
	/// name 1 and Language 2.
	/// </summary>
	[TzSetupTable(TzTable.LocLanguage)]
	public enum TzLocLanguageFilter : int
	{
		[TzField("locLanguageID", TzFieldType.Integer1m)]
		locLanguageID,

		[TzField("name", TzFieldType.String, 1, 35)]
		name,
	    Language = 2,
	}
	#endregion

	#region TzLocStrings
	/// <summary>
	/// String IDs for common buttons, held as int constants. Being const, each value is copied into
	/// calling code at compile time, so a change here only reaches other assemblies once they are
	/// rebuilt. The first seven run without gaps from 520000 to 520006.
	/// </summary>
	public static class TzLocStrings
	{
		public const int BTN_OK = 520000;
		public const int BTN_CANCEL = 520001;
		public const int BTN_ABORT = 520002;
		public const int BTN_HELP = 520003;
		public const int BTN_FIND = 520004;
		public const int BTN_SAVE = 520005;
		public const int BTN_APPLY = 520006;
		public const int BTN_BACK = 520028;
		public const int BTN_NEXT = 520029;
		public const int BTN_FINISH = 520030;
		public const int BTN_YES = 520094;
		public const int BTN_NO = 520095;
		public const int BTN_CREATE = 520129;
		public const int BTN_CLOSE = 520130;
		public const int BTN_SELECT = 520158;
	}
	#endregion

	#region TzLocTextEnum
	/// <summary>
	/// Most members set their value equal to the string ID in their TzLocalization attribute, so
	/// the cast value and the ID agree. PROCESSING, Time and Day do not: they are 0, 1 and 2 by
	/// position, while their IDs are 264044, 264042 and 264043.
	/// </summary>
	public enum TzLocTextEnum
	{
		[TzLocalization(264044, "Processing...")]
		PROCESSING,

		[TzLocalization(264042, "Time")]
		Time,

		[TzLocalization(264043, "Day")]
		Day,

		[TzLocalization(264000, "Connect To Server")]
		Connect				= 264000,

		[TzLocalization(264001, "Connection successfully")]
		ConnectOK			= 264001,

		[TzLocalization(264002, "Get Instances")]
		GetInstances		= 264002,

		[TzLocalization(264003, "Get Databases")]
		GetDatabases		= 264003,

		[TzLocalization(264004, "Select Database To Backup")]
		SelectDatabaseToBackup  = 264004,

		[TzLocalization(264005, "Select Database To Restore")]
		SelectDatabaseToRestore = 264005,

		[TzLocalization(264006, "Wrong Database Name")]
		WrongDBName			= 264006,

		[TzLocalization(264007, "Create Database")]
		CreateDB			= 264007,

		[TzLocalization(264008, "Create Database complite successfully")]
		CreateDBSuccess		= 264008,

		[TzLocalization(264009, "Delete Database")]
		DeleteDB			= 264009,

		[TzLocalization(264010, "Delete Database complite successfully")]
		DeleteDBSuccess		= 264010,

		[TzLocalization(264011, "Backup Database")]
		BackupDB			= 264011,

		[TzLocalization(264012, "Backup database complite successfully")]
		BackupDBSuccess		= 264012,

		[TzLocalization(264013, "Restore Database")]
		RestoreDB			= 264013,

		[TzLocalization(264014, "Restore Database complite successfully")]
		RestoreDBSuccess	= 264014,

		[TzLocalization(264015, "Install Database")]
		InstallDB			= 264015,

		[TzLocalization(264016, "Uninstall Database")]
		UninstallDB			= 12640167,

		[TzLocalization(264017, "Database exist! Override ?")]
		DBExist				= 264017,

		/// <summary>
		/// Where two names share a value, as here and with NoDatabase_Backup, the attribute is
		/// repeated. Whichever of the two names a lookup lands on, it finds the same text.
		/// </summary>
		[TzLocalization(264017, "Database exist! Override ?")]
		DatabaseExists		= DBExist,

		[TzLocalization(264018, "There are already database files with the same name exists in your SQL folder, they should be removed before installation. Remove them?")]
		DBFilesExist		= 264018,

		[TzLocalization(264019, "Database SysFiles wrong")]
		DBSysFilesWrong		= 264019,

		[TzLocalization(264020, "Can't locate Database Schema file")]
		DBSchemaFileNotExist = 264020,

		[TzLocalization(264021, "Can't locate Database Data file")]
		DBDataFileNotExist	= 264021,

		[TzLocalization(264022, "Can't locate Database Backup file")]
		DBBackupFileNotExist = 264022,

		[TzLocalization(264022, "Can't locate Database Backup file")]
		NoDatabase_Backup	= DBBackupFileNotExist,

		[TzLocalization(264024, "Select Database To Delete")]
		SelectDatabaseToDelete  = 264024,

		[TzLocalization(264027, "Get SQL Server Memory Properties")]
		GetSQLServerMemory = 264027,

		[TzLocalization(264028, "Set SQL Server Memory Properties")]
		SetSQLServerMemory = 264028,

		[TzLocalization(264030, "Refresh SQL Servers")]
		RefreshSQLServers = 264030,

		[TzLocalization(264031, "Refresh SQL Databases")]
		RefreshSQLDatabases = 264031,

		[TzLocalization(302105, "Create Obbenix Instance")]
		CreateObbenixInstance = 302105,

		[TzLocalization(302107, "Remove Obbenix Instance")]
		RemoveObbenixInstance = 302107,

		[TzLocalization(302108, "Start Obbenix Instance")]
		StartObbenixInstance = 302108,

		[TzLocalization(302109, "Start Obbenix Instance")]
		StopObbenixInstance = 302109,

		[TzLocalization(260024, "Check Database")]
		CheckDB = 260024,

		[TzLocalization(260090, "Edit Obbenix Instance")]
		EditObbenixInstance = 260090,

		[TzLocalization(501011, "SQL Connection problem")]
		SQLConnectionProblem = 501011,

		// The names the admin screens (database, backup and instance screens) give the texts above.
		LT_BACKUP_DATABASE = BackupDB,
		/// <summary>
		/// These names carry no attribute of their own. ID_CREATE_DATABASE_TITLE and
		/// ID_DBMAN_CREATE_DATABASE, for example, both equal 264007, the value of CreateDB.
		/// </summary>
		LT_COPY_BACKUP_OK = BackupDBSuccess,
		ID_CREATE_DATABASE_TITLE = CreateDB,
		ID_CREATE_DATABASE_SUCCESS = CreateDBSuccess,
		ID_DELETE_DATABASE_TITLE = DeleteDB,
		ID_DELETE_DATABASE_SUCCESS = DeleteDBSuccess,
		ID_CHECK_DATABASE_TITLE = CheckDB,
		ID_DBMAN_CREATE_DATABASE = CreateDB,
		ID_DBMAN_DELETE_DATABASE = DeleteDB,
		ID_DBMAN_BACKUP_DATABASE = BackupDB,
		ID_DBMAN_RESTORE_DATABASE = RestoreDB,
		ID_DBMAN_CHECK_DATABASE = CheckDB,
		ID_DBMAN_REFRESH_INSTANCE = RefreshSQLServers,
		ID_DBMAN_REFRESH_DATABASES = RefreshSQLDatabases,
		ID_DBMANCONTROL_SEARCHINGINSTANCES = GetInstances,
		ID_DBMANCONTROL_SEARCHINGDATABASES = GetDatabases,
		Toolbar_NewObbenixInstance = CreateObbenixInstance,
		InstanceSettings_Remove = RemoveObbenixInstance,

		// Texts of those screens that have no string ID of their own: each is its attribute's text.
		[TzLocalization("")]
		None = -1,

		/// <summary>
		/// ID_DATABASE is 501012, one past SQLConnectionProblem, and each member after it counts up
		/// by one, ending with InstanceSettings_Info at 501031. None at -1 lies outside every
		/// range. A member given an explicit value inside 501012 to 501031 would share it with one
		/// of these.
		/// </summary>
		[TzLocalization("Database")]
		ID_DATABASE = 501012,

		[TzLocalization("SQL Server instance")]
		ID_DBMAN_INSTANCE,

		[TzLocalization("SQL connection settings")]
		ID_DBMAN_SQL_CONNECTION_SETTINGS,

		[TzLocalization("SQL login")]
		ID_DBMAN_SQL_LOGIN,

		[TzLocalization("SQL password")]
		ID_DBMAN_SQL_PASSWORD,

		[TzLocalization("Use Windows authentication")]
		ID_DBMAN_USE_WIN_AUTHENTICATION,

		[TzLocalization("The database was restored. Please start the application again.")]
		USReloadApplication,

		[TzLocalization("Error")]
		DIC_Error_Name,

		[TzLocalization("The database could not be removed")]
		EditConnection_Message_RemoveDatabaseError,

		[TzLocalization("Client error")]
		MessageCaption_ClientError,

		[TzLocalization("Connection error")]
		MessageCaption_ConnectionError,

		[TzLocalization("Refresh instance list")]
		Toolbar_RefreshInstanceList,

		[TzLocalization("State")]
		InstanceSettings_State,

		[TzLocalization("Name")]
		InstanceSettings_Name,

		[TzLocalization("Address")]
		InstanceSettings_Address,

		[TzLocalization("Port")]
		InstanceSettings_Port,

		[TzLocalization("Start/Stop")]
		InstanceSettings_StartStop,

		[TzLocalization("Autostart")]
		InstanceSettings_AutoStart,

		[TzLocalization("Switch to")]
		InstanceSettings_SwitchTo,

		/// <summary>
		/// The text has three format items, {0} to {2}. Passing it to string.Format with fewer than
		/// three arguments throws FormatException.
		/// </summary>
		[TzLocalization("To connect to Instance '{0}' you need to enter address '{1}' or '{2}'")]
		InstanceSettings_Info,
	};
	#endregion

	#region TzLocalization2EventHadler
	public delegate void TzLocalization2EventHadler(string text, string toolTip);
	#endregion

	#region TzLocalizationEventHadler
	public delegate void TzLocalizationEventHadler(ITzLocalization obj);
	#endregion

	#region TzLocalizationFilter
	/// <summary>
	/// Rows are keyed by a Guid localizationID, followed by locLanguageFID, stringID, text and
	/// tooltip as 1 to 4. text is the only String column in this file with a lower bound of 0, and
	/// tooltip gives no length bounds.
	/// </summary>
	[TzSetupTable(TzTable.Localization)]
	public enum TzLocalizationFilter
	{
		[TzField("localizationID", TzFieldType.Guid)]
		localizationID,

		[TzField("locLanguageFID", TzFieldType.Integer1m)]
		locLanguageFID,

		[TzField("stringID", TzFieldType.Integer1m)]
		stringID,

		[TzField("text", TzFieldType.String, 0, 256)]
		text,

		[TzField("tooltip", TzFieldType.String)]
		tooltip
	};
	#endregion

	#region TzLocalizationInfoEventHadler
	public delegate void TzLocalizationInfoEventHadler(TzLocalizationInfo localization);
	#endregion

	#region TzLocalizeStringEventHandler
	/// <summary>
	/// This delegate follows the .NET sender-plus-arguments event shape, unlike the three delegates
	/// above, which pass their values directly.
	/// </summary>
	public delegate void TzLocalizeStringEventHandler(object sender, TzLocalizeEventArgs args);
	#endregion

	#region TzMDActions
	/// <summary>
	/// Values run 0 to 14 by position and don't line up with TzLicenseItemType. Bank is 1 here, and
	/// casting 1 to TzLicenseItemType gives UserAccount, so the two enums can't be cast into each
	/// other.
	/// </summary>
	public enum TzMDActions
	{
		None,
		Bank,
		BankAccount,
		Country,
		Currency,
		Depreciation,
		InterestRate,
		Language,
		NumberRange,
		Partner,
		PaymentType,
		PaymentTerm,
		ReminderFee,
		VATCode,
		ZIPCode,
	};
	#endregion

	#region MandaLink
	/// <summary>
	/// The columns are mandaLinkID 0, clientFID 1 (joined to TzClientFilter.clientID), lockDocDate
	/// 2 as a date and lockModifyDate 3 as a date-time. ClientFID is an alias of clientFID, but
	/// ClientId, ClientID and clientID are 5, not 1.
	/// </summary>
	[TzSetupTable(TzTable.MandaLink)]
	public enum TzMandaLinkFilter
	{
		[TzField("mandaLinkID", TzFieldType.Guid)]
		mandaLinkID,

		[TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
		clientFID,

		[TzField("lockDocDate", TzFieldType.Date)]
		lockDocDate,

		[TzField("lockModifyDate", TzFieldType.DateTime)]
		lockModifyDate,
	    All = 4,
	    ClientFID = clientFID,
	    ClientId = 5,
	    ClientID = ClientId,
	    clientID = ClientId,
	    Date = 6,
	    DocDate = 7,
	    MandaFID = 8,
	    ModDate = 9,
	    ModifyDate = 10,
	    Time = 11,
	};
	#endregion

	#region TzMonths
	/// <summary>
	/// Values 1 to 12 match DateTime.Month, so (TzMonths)date.Month gives the month directly, and 0
	/// names no member. String IDs are 534920 plus the month minus one; March, 3, gives 534922.
	/// Each attribute also adds a three-letter short name.
	/// </summary>
	public enum TzMonths
	{
		[TzLocalizationAttribute(534920, "January", "Jan")]
		January = 1,
		[TzLocalizationAttribute(534921, "February", "Feb")]
		February = 2,
		[TzLocalizationAttribute(534922, "March", "Mar")]
		March = 3,
		[TzLocalizationAttribute(534923, "April", "Apr")]
		April = 4,
		[TzLocalizationAttribute(534924, "May", "May")]
		May = 5,
		[TzLocalizationAttribute(534925, "June", "Jun")]
		June = 6,
		[TzLocalizationAttribute(534926, "July", "Jul")]
		July = 7,
		[TzLocalizationAttribute(534927, "August", "Aug")]
		August = 8,
		[TzLocalizationAttribute(534928, "September", "Sep")]
		September = 9,
		[TzLocalizationAttribute(534929, "October", "Oct")]
		October = 10,
		[TzLocalizationAttribute(534930, "November", "Nov")]
		November = 11,
		[TzLocalizationAttribute(534931, "December", "Dec")]
		December = 12,
	}
	#endregion

	#region TzNumRangeDataView
	/// <summary>
	/// The layout matches TzLanguageDataView: numRangeID is the key with the -1 select form. code,
	/// name, startNum, currNum and isDefault take select positions 0 to 4. Criteria here depend on
	/// the fiscal year rather than the client, and isDefault comes from TzNumRangeFrnFilter.
	/// </summary>
	public enum TzNumRangeDataView
	{
		[TzItem(TzNumRangeFilter.numRangeID), TzSelectField(true, false, -1)]
		numRangeID = 0,

		[TzItem(TzNumRangeFilter.fiscalYearFID)]
		fiscalYearFID,

		[TzItem(TzNumRangeFilter.code), TzSelectField(true, 0), TzTextCriteria(TzFilterDependentType.FiscalYear), TzOrderField]
		code,

		[TzItem(TzNumRangeFilter.name), TzSelectField(true, 1), TzTextCriteria(TzFilterDependentType.FiscalYear), TzOrderField]
		name,

		[TzItem(TzNumRangeFilter.startNum), TzSelectField(true, 2), TzCriteriaField(TzFilterDependentType.FiscalYear), TzOrderField]
		startNum,

		[TzItem(TzNumRangeFilter.currNum), TzSelectField(true, 3), TzCriteriaField(TzFilterDependentType.FiscalYear), TzOrderField]
		currNum,

		[TzItem(TzNumRangeFrnFilter.isDefault), TzSelectField(true, 4), TzCriteriaField(TzFilterDependentType.FiscalYear), TzOrderField]
		isDefault,
	};
	#endregion

	#region TzNumRangeFilter
	/// <summary>
	/// Columns run from numRangeID 0 to currNum 5. fiscalYearFID is required, joins to
	/// TzFiscalYearFilter.fiscalYearID and is marked AutoExportable; with code it forms the
	/// coincidence fields. code is 1 to 16 characters and name 1 to 48.
	/// </summary>
	[TzSetupTable(TzTable.NumRange)]
	public enum TzNumRangeFilter
	{
		[TzDescription("NumRange unique identifier", TzRequieredState.requiered)]
		[TzField("numRangeID", TzFieldType.Integer1m)]
		numRangeID,

		[TzDescription("Link to Fiscal Year", TzRequieredState.requiered)]
		[TzField("fiscalYearFID", TzFieldType.Integer1m), TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Auto)]
		[TzCoincedenceField]
		[TzExportField(TzExportFieldKind.AutoExportable)]
		fiscalYearFID,

		[TzDescription("NumRange code", TzRequieredState.requiered)]
		[TzField("code", TzFieldType.String, 1, 16)]
		[TzCoincedenceField]
		[TzLocalizationAttribute(533106, "code")]
		code,

		[TzDescription("NumRange name", TzRequieredState.optional)]
		[TzField("name", TzFieldType.String, 1, 48)]
		[TzLocalizationAttribute(533107, "name")]
		name,

		[TzDescription("NumRange start number", TzRequieredState.requiered)]
		[TzField("startNum", TzFieldType.Integer1)]
		startNum,

		[TzDescription("NumRange current number", TzRequieredState.requiered)]
		[TzField("currNum", TzFieldType.Integer1)]
		currNum,
	    /// <summary>
	    /// Members from here on have no column attributes. CODE, NAME, StartNum, FiscalYearFID and
	    /// FiscalyearFID are aliases of columns above. FISCALYEARID, however, equals FiscalYearID
	    /// (18) and ID equals Id (23), not fiscalYearFID or numRangeID. stopNum here is 36,
	    /// unrelated to TzNumRangeFrnFilter.stopNum.
	    /// </summary>
	    ACTUALNUM = 6,
	    AF_FiscalYearID = 7,
	    All = 8,
	    Caption = 9,
	    CODE = code,
	    CurrFYearFID = 10,
	    Empty = 11,
	    fid = 12,
	    fidNrRange = 13,
	    fidNumRangeID = 14,
	    fidNumRangeNum = 15,
	    FILLER = 16,
	    firstNo = 17,
	    FiscalYearFID = fiscalYearFID,
	    FiscalyearFID = fiscalYearFID,
	    FiscalYearID = 18,
	    FISCALYEARID = FiscalYearID,
	    FKeyFiscalYear = 19,
	    FromDate = 20,
	    FY_ = 21,
	    FYearFID = 22,
	    Id = 23,
	    ID = Id,
	    LastDocNum = 24,
	    lastNoAssigned = 25,
	    NAME = name,
	    NextAvailableNum = 26,
	    nrng_fy_number = 27,
	    Number = 28,
	    NumberFrom = 29,
	    NumberRange = 30,
	    NumRange = 31,
	    QuoteNumNext = 32,
	    RangeNumber = 33,
	    rangeYear = 34,
	    RecNum = 35,
	    StartNum = startNum,
	    stopNum = 36,
	    title = 37,
	    ToNumber = 38,
	};
	#endregion

	#region TzNumRangeFrnFilter
	/// <summary>
	/// clientFID, fiscalYearName, dateFrom and dateUntil are TzReference entries that pair this
	/// table's fiscalYearFID with a TzFiscalYearFilter column, so their values come through the
	/// fiscal year link. defDocumentNumberFID, isDefault and stopNum each name a TzCriteriaFilter
	/// member. Positions run 0 to 6, and the extras continue at 7.
	/// </summary>
	[TzSetupTable(TzTable.NumRange, true)]
	public enum TzNumRangeFrnFilter
	{
		[TzReference("clientFID", TzNumRangeFilter.fiscalYearFID, TzFiscalYearFilter.clientFID)]
		clientFID,

		/// <summary>
		/// fiscalYearName is optional but is also marked as a validation field.
		/// </summary>
		[TzReference("fiscalYearName", TzNumRangeFilter.fiscalYearFID, TzFiscalYearFilter.name)]
		[TzDescription("Name of fiscal year in which range presents", TzRequieredState.optional), TzValidationField]
		[TzLocalizationAttribute(533108, "fiscal year")]
		fiscalYearName,

		[TzField("defDocumentNumberFID", TzFieldType.Integer1m, TzCriteriaFilter.defDocumentNumberFID)]
		defDocumentNumberFID,

		[TzField("isDefault", TzFieldType.False, TzCriteriaFilter.isDefaultDocumentNumber)]
		isDefault,

		[TzReference("dateFrom", TzNumRangeFilter.fiscalYearFID, TzFiscalYearFilter.dateFrom)]
		dateFrom,

		[TzReference("dateUntil", TzNumRangeFilter.fiscalYearFID, TzFiscalYearFilter.dateUntil)]
		dateUntil,

		[TzField("stopNum", TzFieldType.Integer1, TzCriteriaFilter.numRangeStopNum)]
		stopNum,
	    AF_FiscalYearCode = 7,
	    AF_FiscalYearName = 8,
	    ClientFID = clientFID,
	    CompanyName = 9,
	    CurrentNumber = 10,
	    dbid = 11,
	    Default = 12,
	    fidDateFrom = 13,
	    fidDateTo = 14,
	    fidFiscalYearFrnID = 15,
	    FiscalYearDescr = 16,
	    Indicator = 17,
	    ISDEFAULT = isDefault,
	    IsDefaultUser = 18,
	    RecordFID = 19,
	    TableName = 20,
	};
	#endregion

	#region TzOrderFieldFilter
	/// <summary>
	/// Rows are keyed by a Guid. userFID and clientFID join to the user and client tables, while
	/// dataViewEnumFID, itemFID and dataViewFID are plain columns. isASC and isOrdered use
	/// TzFieldType.True, where the isDefault columns in this file use TzFieldType.False.
	/// </summary>
	[TzSetupTable(TzTable.OrderField)]
	public enum TzOrderFieldFilter
	{
		[TzField("orderFieldID", TzFieldType.Guid)]
		orderFieldID,

		[TzField("dataViewEnumFID", TzFieldType.Integer1m)]
		dataViewEnumFID,

		[TzField("userFID", TzFieldType.Integer1m), TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Auto)]
		userFID,

		[TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
		clientFID,

		[TzField("itemFID", TzFieldType.Integer1m)]
		itemFID,

		[TzField("isASC", TzFieldType.True)]
		isASC,

		[TzField("isOrdered", TzFieldType.True)]
		isOrdered,

		[TzField("dataViewFID", TzFieldType.Guid)]
		dataViewFID
	};
	#endregion

	#region Outbox
	/// <summary>
	/// Columns run from outboxID 0 to processedDate 5. type and data are String columns with no
	/// length bounds, and occurredOn and processedDate are date-times. ClientFID is an alias of
	/// clientFID, and the members from Content = 6 have no column attributes.
	/// </summary>
	[TzSetupTable(TzTable.Outbox)]
	public enum TzOutboxFilter
	{
		[TzField("outboxID", TzFieldType.Guid)]
		outboxID,

		[TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
		clientFID,

		[TzField("occurredOn", TzFieldType.DateTime)]
		occurredOn,

		[TzField("type", TzFieldType.String)]
		type,

		[TzField("data", TzFieldType.String)]
		data,

		[TzField("processedDate", TzFieldType.DateTime)]
		processedDate,
	    ClientFID = clientFID,
	    Content = 6,
	    DateOccurred = 7,
	    DateReadByAll = 8,
	    Name = 9,
	    UID = 10,
	};

	/// <summary>
	/// This enum holds only clientGUID, resolved through clientFID to TzClientFilter.GUID in the
	/// same way as TzLanguageFrnFilter.clientGUID.
	/// </summary>
	[TzSetupTable(TzTable.Outbox, true)]
	public enum TzOutboxFrnFilter
	{
		[TzReference("clientGUID", TzOutboxFilter.clientFID, TzClientFilter.GUID)]
		clientGUID
	};
	#endregion

	#region TzPAIN001Jokers
	/// <summary>
	/// Uses every token from $1 to $8, with $2 for ourCustomerNum. String IDs run 530300 to 530307
	/// in member order, and values run 1 to 8.
	/// </summary>
	public enum TzPAIN001Jokers
	{
		[TzFieldJoker(530300, "$1", "Invoice Date", TzInvoiceFilter.invoiceDate)]
		invoiceDate = 1,
		[TzFieldJoker(530301, "$2", "Our Customer#", TzInvoiceFrnFilter.ourCustomerNum)]
		ourCustomerNum,
		[TzFieldJoker(530302, "$3", "Invoice Text", TzInvoiceFilter.text)]
		invoiceText,
		[TzFieldJoker(530303, "$4", "Supplier Invoice#", TzInvoiceFilter.freeInvoiceNum)]
		supplierInvoiceNum,
		[TzFieldJoker(530304, "$5", "Invoice#", TzInvoiceFilter.invoiceNum)]
		invoiceNum,
		[TzFieldJoker(530305, "$6", "Payslip Code", TzInvoiceFilter.payslipCode)]
		payslipCode,
		[TzFieldJoker(530306, "$7", "Party Name", TzInvoiceFrnFilter.partyName)]
		partyName,
		[TzFieldJoker(530307, "$8", "Remarks", TzInvoiceFilter.remarks)]
		remarks,
	}
	#endregion
}

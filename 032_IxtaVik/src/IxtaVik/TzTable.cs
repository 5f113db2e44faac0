/*
 * Catalogues the program's database tables as one int enum. Each member up to BankConnection
 * carries attributes: a localisation number and caption, a description, a licence item, a
 * coincidence class, the modify-date and user fields, a validation field with its value, and a
 * TzTableSettings. That last one gives a system flag, the table name, a filter enum type and its
 * foreign-field counterpart, and an ordered field list. Members from RegLine on carry no
 * attribute: some take a number of their own, and the rest reuse an earlier member's value, so
 * other spellings of a table give the same number. Members that stand for different tables must
 * keep different numbers, because an alias is the same enum value as its target and nothing else
 * sets them apart.
 */
namespace IxtaVik
{
    using ObbenixCommon.NLogger.Attributes;
    using ObbenixCommon.NLogger.NLogger;
    using ObbenixCommon.NLogger.Services;
    using ZXC;

    /// <summary>
    /// The underlying type is int. Numbers 1–25, 33–38 and 43–120 are written out. Creditor through
    /// DBInfo and FRFormulaItem through FRTreeView each take the previous value plus one: Creditor
    /// 26, CriteriaField 27, Currency 28, CurrencyRate 29, DataView 30, DataViewReport 31, DBInfo
    /// 32, and FRFormulaItem 39 up to FRTreeView 42. A member inserted without a number anywhere in
    /// those runs pushes DBInfo to 33, which is Debtor's value, or FRTreeView to 43, which is
    /// Interest's.
    /// </summary>
    public enum TzTable
    {
        /// <summary>
        /// The fields after the two filter types fill the parameter that COABalance names
        /// sortOrder, in the order written. The list may mix enums: code and name come from
        /// TzAccountFrnFilter, the first two from TzAccountFilter. Value 1 is shared with ACCOUNT,
        /// Accounts, ACCOUNTS, eAccount, GenAccount, sysAccount, tAccount, tb_Account and
        /// tzAccount, so Enum.ToString on that value returns one of these ten names, and which one
        /// is not fixed.
        /// </summary>
        [TzLocalizationAttribute(533050, "Account", null)]
        [TzDescription("GL Account list")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Account", typeof(TzAccountFilter), typeof(TzAccountFrnFilter), TzAccountFilter.accountID, TzAccountFilter.accountID, TzAccountFrnFilter.code, TzAccountFrnFilter.name)]
        Account = 1,

        /// <summary>
        /// Uses its own TzAccountAreaCoincedenceClass in place of the generic TzCoincedenceClass,
        /// and lists only the key field. AccArea, ACCOUNT_AREAS, Accountarea, AccountAreas and
        /// eAccountArea resolve to 2, while KeyAccountArea further down resolves to COA and not to
        /// this member.
        /// </summary>
        [TzLocalizationAttribute(533051, "Account Area", null)]
        [TzDescription("COA Account areas")]
        [TzAccountAreaCoincedenceClass()]
        [TzTableSettings(false, "AccountArea", typeof(TzAccountAreaFilter), typeof(TzAccountAreaFrnFilter), TzAccountAreaFilter.accAreaID)]
        AccountArea = 2,

        /// <summary>
        /// Carries the TzSystemTable marker while the first argument of its settings is false; the
        /// two are given separately. The same pairing appears on BankAccountType,
        /// LiquidityGroupType, PayType, PersonRole and ReportType.
        /// </summary>
        [TzLocalizationAttribute(533052, "Account Type", null)]
        [TzSystemTable()]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "AccountType", typeof(TzAccountTypeFilter), typeof(TzAccountTypeFrnFilter), TzAccountTypeFilter.accTypeID)]
        AccountType = 3,

        /// <summary>
        /// Has a localisation entry but no description. Assignments and SubsidiaryAccountAssignment
        /// in the alias block resolve to 4.
        /// </summary>
        [TzLocalizationAttribute(533053, "Assignment", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Assignment", typeof(TzAssignmentFilter), typeof(TzAssignmentFrnFilter), TzAssignmentFilter.assignmentID)]
        Assignment = 4,

        /// <summary>
        /// Its field list is the key autoTextID followed by name, and its coincidence class is the
        /// AutoText-specific one. tzAutoText resolves here.
        /// </summary>
        [TzLocalizationAttribute(533110, "AutoText", null)]
        [TzAutoTextCoincedenceClass()]
        [TzTableSettings(false, "AutoText", typeof(TzAutoTextFilter), typeof(TzAutoTextFrnFilter), TzAutoTextFilter.autoTextID, TzAutoTextFilter.name)]
        AutoText = 5,

        /// <summary>
        /// Balances, BalanceSheet, BalanceSide, BalanceState, PeriodPosting and sysBalance all
        /// resolve to 6, so any of those names yields this table's number.
        /// </summary>
        [TzLocalizationAttribute(533054, "Balance", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Balance", typeof(TzBalanceFilter), typeof(TzBalanceFrnFilter), TzBalanceFilter.balanceID)]
        Balance = 6,

        /// <summary>
        /// Licensed through TzLicenseItemType.Bank with the one-argument form. BANK, Banks and
        /// tBanks resolve to 7, but tblBank has its own number, 377, and so does not read this
        /// entry.
        /// </summary>
        [TzLocalizationAttribute(533055, "Bank", null)]
        [TzTableLicense(TzLicenseItemType.Bank)]
        [TzDescription("Bank list")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Bank", typeof(TzBankFilter), typeof(TzBankFrnFilter), TzBankFilter.bankID, TzBankFilter.code)]
        Bank = 7,

        /// <summary>
        /// Its field list names four fields: the key, name, iban and accountNum, all from
        /// TzBankAccountFilter. BankAccounts, BankAccountTable, fiBankAccount, sysBankAccount,
        /// tBankAccounts and tblBankAccount resolve to 8.
        /// </summary>
        [TzLocalizationAttribute(533056, "Bank Account", null)]
        [TzDescription("Bank Account list")]
        [TzTableLicense(TzLicenseItemType.BankAccount)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "BankAccount", typeof(TzBankAccountFilter), typeof(TzBankAccountFrnFilter), TzBankAccountFilter.bankAccountID, TzBankAccountFilter.name, TzBankAccountFilter.iban, TzBankAccountFilter.accountNum)]
        BankAccount = 8,

        /// <summary>
        /// The attribute order differs from its neighbours, with TzSystemTable first; C# gives
        /// attribute order on a member no meaning of its own.
        /// </summary>
        [TzSystemTable()]
        [TzLocalizationAttribute(533057, "Bank Account Type", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "BankAccountType", typeof(TzBankAccountTypeFilter), typeof(TzBankAccountTypeFrnFilter), TzBankAccountTypeFilter.bankAccountTypeID)]
        BankAccountType = 9,

        /// <summary>
        /// Has no licence and no description, only a caption, the generic coincidence class and
        /// settings. tzBankConnectionSettings resolves to 10.
        /// </summary>
        [TzLocalizationAttribute(533114, "Bank Connection Settings", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "BankConnectionSettings", typeof(TzBankConnectionSettingsFilter), typeof(TzBankConnectionSettingsFrnFilter), TzBankConnectionSettingsFilter.bankConnectionSettingsID)]
        BankConnectionSettings = 10,

        /// <summary>
        /// BankDataLink and BankLinks resolve to 11.
        /// </summary>
        [TzLocalizationAttribute(533115, "Bank Link", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "BankLink", typeof(TzBankLinkFilter), typeof(TzBankLinkFrnFilter), TzBankLinkFilter.bankLinkID)]
        BankLink = 11,

        /// <summary>
        /// Uses the two-argument licence form with false, as BudgetPeriod, CamtReport,
        /// ConsolidationClient, ESRDetail, InterestRate, RecurrentPosting and RecurrentTransaction
        /// also do. BUDGET, Budgets, CameralisticCategory, eBudget and tBudget resolve to 12.
        /// </summary>
        [TzLocalizationAttribute(533058, "Budget", null)]
        [TzDescription("Budget list")]
        [TzTableLicense(TzLicenseItemType.Budgeting, false)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Budget", typeof(TzBudgetFilter), typeof(TzBudgetFrnFilter), TzBudgetFilter.budgetID)]
        Budget = 12,

        /// <summary>
        /// BUDGET_PERIODS, BUDGETPERIOD, BudgetPeriods, eBudgetPeriods, sysBudgetPeriod and
        /// tBudgetPeriodAccTransAmounts resolve to 13. BudgetPeriods reaches it through
        /// BUDGET_PERIODS, which is legal because an enum member may name another member of the
        /// same enum.
        /// </summary>
        [TzLocalizationAttribute(533059, "Budget Period", null)]
        [TzDescription("Budget amount per account and period (month or quarter)")]
        [TzTableLicense(TzLicenseItemType.Budgeting, false)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "BudgetPeriod", typeof(TzBudgetPeriodFilter), typeof(TzBudgetPeriodFrnFilter), TzBudgetPeriodFilter.budgetPeriodID)]
        BudgetPeriod = 13,

        /// <summary>
        /// The localisation number is 0 here and on Files, where other captioned entries use a
        /// six-digit number. The licence item is GeneralTransaction with false, while Files uses
        /// the same item in the one-argument form.
        /// </summary>
        [TzLocalizationAttribute(0, "Camt Reports", null)]
        [TzDescription("Camt Reports")]                        
        [TzTableLicense(TzLicenseItemType.GeneralTransaction, false)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "CamtReport", typeof(TzCamtReportFilter), typeof(TzCamtReportFrnFilter), TzCamtReportFilter.camtReportID)]
        CamtReport = 14,

        /// <summary>
        /// Licensed through the dedicated TzClientTableLicense attribute instead of TzTableLicense.
        /// TzModifyTable names the modifyDate and userFID fields of the filter enum. ClientSettings
        /// resolves here, but ClientSetting and ClientDefault resolve to IsDefault, so the plural
        /// and singular spellings lead to different tables.
        /// </summary>
        [TzLocalizationAttribute(533060, "Client", null)]
        [TzDescription("Accounting Clients list")]
        [TzClientTableLicense()]
        [TzCoincedenceClass()]
        [TzModifyTable(TzClientFilter.modifyDate, TzClientFilter.userFID)]
        [TzTableSettings(false, "Client", typeof(TzClientFilter), typeof(TzClientFrnFilter), TzClientFilter.clientID, TzClientFilter.name)]
        Client = 15,

        /// <summary>
        /// ChartOfAccounts, Coa, COAHeader, COALevelFilter, COAVIEWS, eCOA and KeyAccountArea all
        /// resolve to 16. Coa and COA differ only in case; they share a value, so a
        /// case-insensitive Enum.Parse gives 16 either way.
        /// </summary>
        [TzLocalizationAttribute(533061, "COA", null)]
        [TzDescription("Chart of Accounts")]
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCOACoincedenceClass()]
        [TzTableSettings(false, "COA", typeof(TzCOAFilter), typeof(TzCOAFrnFilter), TzCOAFilter.coaID, TzCOAFilter.name)]
        COA = 16,

        /// <summary>
        /// The list pairs the key with columnType. COAGridColumns and eCOAGridColumn resolve to 17.
        /// </summary>
        [TzLocalizationAttribute(533120, "COA Grid Column", null)]
        [TzDescription("COA Grid Column")]
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "COAGridColumn", typeof(TzCOAGridColumnFilter), typeof(TzCOAGridColumnFrnFilter), TzCOAGridColumnFilter.coaGridColumnID, TzCOAGridColumnFilter.columnType)]
        COAGridColumn = 17,

        /// <summary>
        /// The last field of its list, originalCode, comes from TzCOATreeViewFrnFilter after three
        /// from TzCOATreeViewFilter. CoaTrees, COATreeViewA, COATreeViewItem, eCOATreeView,
        /// sysCOATreeView, tb_COATreeView and Zin_COA_Tree_View resolve to 18, while tCOATreeView
        /// (395) and tMpCOATreeView (403) have numbers of their own.
        /// </summary>
        [TzLocalizationAttribute(533062, "COA TreeView", null)]
        [TzDescription("Chart of accounts tree (list of COA items)")]
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCoaTreeViewCoincedenceClass()]
        [TzModifyTable(TzCOATreeViewFilter.modifyDate, TzCOATreeViewFilter.userFID)]
        [TzTableSettings(false, "COATreeView", typeof(TzCOATreeViewFilter), typeof(TzCOATreeViewFrnFilter), TzCOATreeViewFilter.coaTreeViewID, TzCOATreeViewFilter.code, TzCOATreeViewFilter.name, TzCOATreeViewFrnFilter.originalCode)]
        COATreeView = 18,

        /// <summary>
        /// Has neither a localisation entry nor a description. COA_TREE_VIEW_STATES,
        /// COATreeViewLink, CoaTreeViewStates, eCOATreeViewState and sysCOATreeViewState resolve to
        /// 19.
        /// </summary>
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "COATreeViewState", typeof(TzCOATreeViewStateFilter), typeof(TzCOATreeViewStateFrnFilter), TzCOATreeViewStateFilter.coaStateID)]
        COATreeViewState = 19,

        /// <summary>
        /// CoaViews, qCOAViewAccView and sysCOAView resolve to 20, while COAVIEWS resolves to COA
        /// (16).
        /// </summary>
        [TzLocalizationAttribute(533063, "COAView", null)]
        [TzDescription("Visual representation of chart of accounts")]
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "COAView", typeof(TzCOAViewFilter), typeof(TzCOAViewFrnFilter), TzCOAViewFilter.coaViewID, TzCOAViewFilter.name)]
        COAView = 20,

        /// <summary>
        /// Licensed with the two-argument form and false. No alias in the block below points here.
        /// </summary>
        [TzLocalizationAttribute(533109, "Consolidation Client", null)]
        [TzDescription("Contain relation between consolidation and consolidated clients")]
        [TzTableLicense(TzLicenseItemType.Consolidation, false)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "ConsolidationClient", typeof(TzConsolidationClientFilter), typeof(TzConsolidationClientFrnFilter), TzConsolidationClientFilter.consolidationClientID)]
        ConsolidationClient = 21,

        /// <summary>
        /// TzModifyTable gives the modifyDate and userFID fields here too. COST_CENTER, COSTCENTER,
        /// CostCenters and T_COSTCENTER resolve to 22.
        /// </summary>
        [TzLocalizationAttribute(533064, "CostCenter", null)]
        [TzDescription("Cost center list")]
        [TzCoincedenceClass()]
        [TzModifyTable(TzCostCenterFilter.modifyDate, TzCostCenterFilter.userFID)]
        [TzTableSettings(false, "CostCenter", typeof(TzCostCenterFilter), typeof(TzCostCenterFrnFilter), TzCostCenterFilter.costcenterID, TzCostCenterFilter.code, TzCostCenterFilter.name)]
        CostCenter = 22,

        /// <summary>
        /// CostCenterMethods and T_COSTCENTERMETHOD resolve to 23.
        /// </summary>
        [TzLocalizationAttribute(533065, "CostCenter Method", null)]
        [TzDescription("Cost center methods per master cost cente in percents")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "CostCenterMethod", typeof(TzCostCenterMethodFilter), typeof(TzCostCenterMethodFrnFilter), TzCostCenterMethodFilter.costCenterMethodID)]
        CostCenterMethod = 23,

        /// <summary>
        /// Counter, Counterdetail, CounterDetails, sysCounterDetail and tb_CounterDetail resolve to
        /// 24.
        /// </summary>
        [TzLocalizationAttribute(533066, "Counter Detail", null)]
        [TzDescription("Detail information of counter per COA item")]
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "CounterDetail", typeof(TzCounterDetailFilter), typeof(TzCounterDetailFrnFilter), TzCounterDetailFilter.counterDetID)]
        CounterDetail = 24,

        /// <summary>
        /// The third field, convertedCode, comes from the foreign-field enum; Currency and Language
        /// list the same name from their own Frn filters. COUNTRY and Countrys resolve to 25, but
        /// tblCountry has its own number, 380.
        /// </summary>
        [TzLocalizationAttribute(533067, "Country", null)]
        [TzDescription("Countries list")]
        [TzTableLicense(TzLicenseItemType.Country)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Country", typeof(TzCountryFilter), typeof(TzCountryFrnFilter), TzCountryFilter.countryID, TzCountryFilter.code, TzCountryFrnFilter.convertedCode)]
        Country = 25,

        /// <summary>
        /// This is the first member without a number, so it takes 25 + 1 = 26. Creditors, GenParty,
        /// TBL_CREDITOR and tblCreditor resolve to 26; tblCreditor gets there through TBL_CREDITOR.
        /// The last two fields of its list come from TzCreditorFrnFilter.
        /// </summary>
        [TzLocalizationAttribute(533068, "Creditor", null)]
        [TzDescription("Party creditor info")]
        [TzCreditorCoincedenceClass()]
        [TzModifyTable(TzCreditorFilter.modifyDate, TzCreditorFilter.userFID)]
        [TzTableSettings(false, "Creditor", typeof(TzCreditorFilter), typeof(TzCreditorFrnFilter), TzCreditorFilter.creditorID, TzCreditorFrnFilter.partyNum, TzCreditorFrnFilter.freePartyNum)]
        Creditor,

        /// <summary>
        /// Carries settings only, and takes 27 by counting on from Creditor. Its list names five
        /// fields, of which dataViewFID and the value fields follow the key.
        /// </summary>
        [TzTableSettings(false, "CriteriaField", typeof(TzCriteriaFieldFilter), typeof(TzCriteriaFieldFrnFilter), TzCriteriaFieldFilter.criteriaFieldID, TzCriteriaFieldFilter.dataViewFID, TzCriteriaFieldFilter.firstValue, TzCriteriaFieldFilter.lastValue, TzCriteriaFieldFilter.singleValue)]
        CriteriaField,

        /// <summary>
        /// Takes 28. Currencies, CURRENCY, Currencys, dbCurrencies, sysCurrency, tCurrencies,
        /// vwdwGet_Currency and ClientAccount resolve here, while tblCurrency has its own number,
        /// 381.
        /// </summary>
        [TzLocalizationAttribute(533069, "Currency", null)]
        [TzDescription("Currency list")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Currency", typeof(TzCurrencyFilter), typeof(TzCurrencyFrnFilter), TzCurrencyFilter.currencyID, TzCurrencyFilter.isoCode, TzCurrencyFrnFilter.convertedCode)]
        Currency,

        /// <summary>
        /// Takes 29. The second listed field, currencyCode, is from the foreign-field enum.
        /// CurrencyDailyRate, CurrencyRates, dbCurrencyRate and ExchangeRate resolve to 29.
        /// </summary>
        [TzLocalizationAttribute(533112, "CurrencyRate", null)]
        [TzDescription("Currency daily rate")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "CurrencyRate", typeof(TzCurrencyRateFilter), typeof(TzCurrencyRateFrnFilter), TzCurrencyRateFilter.currencyRateID, TzCurrencyRateFrnFilter.currencyCode)]
        CurrencyRate,

        /// <summary>
        /// Takes 30. Its list repeats the key dataViewID before dataViewEnumFID, name and comment.
        /// </summary>
        [TzTableSettings(false, "DataView", typeof(TzDataViewFilter), typeof(TzDataViewFrnFilter), TzDataViewFilter.dataViewID, TzDataViewFilter.dataViewID, TzDataViewFilter.dataViewEnumFID, TzDataViewFilter.name, TzDataViewFilter.comment)]
        DataView,

        /// <summary>
        /// Takes 31 and carries settings only.
        /// </summary>
        [TzTableSettings(false, "DataViewReport", typeof(TzDataViewReportFilter), typeof(TzDataViewReportFrnFilter), TzDataViewReportFilter.dataViewReportID)]
        DataViewReport,

        /// <summary>
        /// Takes 32, the last of the implicit run before Debtor is written as 33. _FRM_Software
        /// resolves to 32.
        /// </summary>
        [TzTableSettings(false, "DBInfo", typeof(TzDBInfoFilter), typeof(TzDBInfoFrnFilter), TzDBInfoFilter.dbInfoID)]
        DBInfo,

        /// <summary>
        /// Written as 33, which leaves the implicit run at DBInfo 32 without a clash. Debtors,
        /// GenDebtor, TBL_DEBTOR and tblDebtor resolve here.
        /// </summary>
        [TzLocalizationAttribute(533070, "Debtor", null)]
        [TzDescription("Party debtor info")]
        [TzDebtorCoincedenceClass()]
        [TzModifyTable(TzDebtorFilter.modifyDate, TzDebtorFilter.userFID)]
        [TzTableSettings(false, "Debtor", typeof(TzDebtorFilter), typeof(TzDebtorFrnFilter), TzDebtorFilter.debtorID, TzDebtorFrnFilter.partyNum, TzDebtorFrnFilter.freePartyNum)]
        Debtor = 33,

        /// <summary>
        /// Has a description but no localisation entry and no licence.
        /// </summary>
        [TzDescription("Default tests for postings of different transaction types")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "DefaultText", typeof(TzDefaultTextFilter), typeof(TzDefaultTextFrnFilter), TzDefaultTextFilter.defaultTextID)]
        DefaultText = 34,

        /// <summary>
        /// Depreciations, tblDepreciation and vwdwGet_Depreciation resolve to 35.
        /// </summary>
        [TzLocalizationAttribute(533071, "Depreciation", null)]
        [TzDescription("Depreciation list")]
        [TzTableLicense(TzLicenseItemType.Depreciation)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Depreciation", typeof(TzDepreciationFilter), typeof(TzDepreciationFrnFilter), TzDepreciationFilter.depreciationID, TzDepreciationFilter.name)]
        Depreciation = 35,

        /// <summary>
        /// Licensed with the two-argument form and false. ESRDetailTable resolves to 36.
        /// </summary>
        [TzLocalizationAttribute(533072, "ESRDetail", null)]
        [TzDescription("Settings for parsing ESR files")]
        [TzTableLicense(TzLicenseItemType.ESR, false)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "ESRDetail", typeof(TzESRDetailFilter), typeof(TzESRDetailFrnFilter), TzESRDetailFilter.esrDetailID)]
        ESRDetail = 36,

        /// <summary>
        /// Its key field is named id, and its list gives it twice.
        /// </summary>
        [TzLocalizationAttribute(0, "Files", null)]        
        [TzDescription("Compresed files table")]
        [TzTableLicense(TzLicenseItemType.GeneralTransaction)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Files", typeof(TzFilesFilter), typeof(TzFilesFrnFilter), TzFilesFilter.id, TzFilesFilter.id)]
        Files = 37,

        /// <summary>
        /// Licensed through TzLicenseItemType.FiscalYear and given modify fields. eFiscalYear,
        /// FISCAL_YEAR, FISCALYEAR, FiscalYearDate, FiscalYears, FiscalYearTy, FISYEAR_ae,
        /// TABLE_FiscalYear, tFiscalYear and tzFiscalYear are among the names resolving to 38.
        /// </summary>
        [TzLocalizationAttribute(533073, "Fiscal Year", null)]
        [TzDescription("Fiscal year list")]
        [TzTableLicense(TzLicenseItemType.FiscalYear)]
        [TzCoincedenceClass()]
        [TzModifyTable(TzFiscalYearFilter.modifyDate, TzFiscalYearFilter.userFID)]
        [TzTableSettings(false, "FiscalYear", typeof(TzFiscalYearFilter), typeof(TzFiscalYearFrnFilter), TzFiscalYearFilter.fiscalYearID, TzFiscalYearFilter.name)]
        FiscalYear = 38,

        /// <summary>
        /// This member has no number and follows FiscalYear = 38, so it is 39. The four FR members
        /// run 39 to 42 and share the ChartOfAccounts licence item with the COA tables.
        /// </summary>
        [TzDescription("Financial ratio or Cash Flow formula")]
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "FRFormulaItem", typeof(TzFRFormulaItemFilter), typeof(TzFRFormulaItemFrnFilter), TzFRFormulaItemFilter.frFormulaItemID, TzFRFormulaItemFilter.formulaString)]
        FRFormulaItem,

        /// <summary>
        /// Takes 40. Its second field, name, comes from TzFRGroupItemFrnFilter, not from the main
        /// filter enum.
        /// </summary>
        [TzDescription("Financial ratio or Cash Flow group")]
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "FRGroupItem", typeof(TzFRGroupItemFilter), typeof(TzFRGroupItemFrnFilter), TzFRGroupItemFilter.frGroupItemID, TzFRGroupItemFrnFilter.name)]
        FRGroupItem,

        /// <summary>
        /// Takes 41.
        /// </summary>
        [TzDescription("Financial ratio or Cash Flow tree")]
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "FRTree", typeof(TzFRTreeFilter), typeof(TzFRTreeFrnFilter), TzFRTreeFilter.frTreeID, TzFRTreeFilter.name)]
        FRTree,

        /// <summary>
        /// Takes 42, directly below Interest's written 43. A new unnumbered member placed before
        /// this one would therefore collide with Interest.
        /// </summary>
        [TzDescription("Financial ratio or Cash Flow tree item")]
        [TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "FRTreeView", typeof(TzFRTreeViewFilter), typeof(TzFRTreeViewFrnFilter), TzFRTreeViewFilter.frTreeViewID, TzFRTreeViewFilter.name)]
        FRTreeView,

        /// <summary>
        /// Interests resolves to 43, while tblInterest has its own number, 383.
        /// </summary>
        [TzLocalizationAttribute(533074, "Interest", null)]
        [TzDescription("Interests list")]
        [TzTableLicense(TzLicenseItemType.InterestRate)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Interest", typeof(TzInterestFilter), typeof(TzInterestFrnFilter), TzInterestFilter.interestID)]
        Interest = 43,

        /// <summary>
        /// InterestRateHistory and InterestRates resolve to 44.
        /// </summary>
        [TzLocalizationAttribute(533075, "Interest Rate", null)]
        [TzDescription("Interest details - from date, debit and credit interests")]
        [TzTableLicense(TzLicenseItemType.InterestRate, false)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "InterestRate", typeof(TzInterestRateFilter), typeof(TzInterestRateFrnFilter), TzInterestRateFilter.interestRateID)]
        InterestRate = 44,

        /// <summary>
        /// Licensed through the dedicated TzInvoiceTableLicense. TzValidationCriteria pairs
        /// TzInvoiceFilter.isDeleted with false; Transaction takes its field from the main filter
        /// enum in the same way, while Payment and PaymentRun take theirs from the Frn enum. The
        /// settings name isSystemTable and then pass the rest positionally, which C# allows because
        /// the named argument is in its own position. Of the nine listed fields, six come from
        /// TzInvoiceFrnFilter.
        /// </summary>
        [TzLocalizationAttribute(533076, "Invoice", null)]
        [TzDescription("Invoice list")]
        [TzInvoiceTableLicense()]
        [TzModifyTable(TzInvoiceFilter.modifyDate ,TzInvoiceFilter.userFID)]
        [TzInvoiceCoincedenceClass()]
        [TzValidationCriteria(TzInvoiceFilter.isDeleted, false)]
        [TzTableSettings(isSystemTable: false, "Invoice", typeof(TzInvoiceFilter), typeof(TzInvoiceFrnFilter),
            TzInvoiceFilter.invoiceID,
            TzInvoiceFilter.invoiceNum,
            TzInvoiceFilter.freeInvoiceNum,
            TzInvoiceFrnFilter.docNum,
            TzInvoiceFrnFilter.partyNum,
            TzInvoiceFilter.invoiceDate,
            TzInvoiceFrnFilter.docDate,
            TzInvoiceFrnFilter.originalNum,
            TzInvoiceFrnFilter.document
        )]
        Invoice = 45,

        /// <summary>
        /// Has a caption but no coincidence class, licence or description. InvoiceBalanceFrn,
        /// InvoiceBalances and InvoicesBalance resolve to 46.
        /// </summary>
        [TzLocalizationAttribute(533116, "Invoice Balances", null)]
        [TzTableSettings(isSystemTable: false, "InvoiceBalance", typeof(TzInvoiceBalanceFilter), typeof(TzInvoiceBalanceFrnFilter),
            TzInvoiceBalanceFilter.invoiceBalanceID)]
        InvoiceBalance = 46,

        /// <summary>
        /// The alias block points a large group at 47: AccountCompany, Attribute, ClientCfgView,
        /// ClientDefault, ClientSetting, DatabaseDefaults, FiscalData, InvoiceDefaultValue,
        /// IS_DEFAULT, IsDefaults, Mandant, MasterData, SubClient, tabIsDefault, tabLanguageView,
        /// tIsDefault and vwMFCI138.
        /// </summary>
        [TzDescription("Default items per client")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "IsDefault", typeof(TzIsDefaultFilter), typeof(TzIsDefaultFrnFilter), TzIsDefaultFilter.defaultID)]
        IsDefault = 47,

        /// <summary>
        /// LANGUAGE and Languages resolve to 48; tblLanguage has its own number, 384.
        /// </summary>
        [TzLocalizationAttribute(533077, "Language", null)]
        [TzDescription("Language list")]
        [TzTableLicense(TzLicenseItemType.Language)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Language", typeof(TzLanguageFilter), typeof(TzLanguageFrnFilter), TzLanguageFilter.languageID, TzLanguageFilter.code, TzLanguageFrnFilter.convertedCode)]
        Language = 48,

        /// <summary>
        /// Has no caption or description. LiquidityGroup resolves to 49.
        /// </summary>
        [TzSystemTable()]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "LiquidityGroupType", typeof(TzLiquidityGroupTypeFilter), typeof(TzLiquidityGroupTypeFrnFilter), TzLiquidityGroupTypeFilter.liquidityGroupTypeID)]
        LiquidityGroupType = 49,

        /// <summary>
        /// Carries settings only; MandaLinks resolves to 50.
        /// </summary>
        [TzTableSettings(false, "MandaLink", typeof(TzMandaLinkFilter), typeof(TzMandaLinkFrnFilter), TzMandaLinkFilter.mandaLinkID)]
        MandaLink = 50,

        /// <summary>
        /// The last listed field, fiscalYearName, is from TzNumRangeFrnFilter. NumberRange,
        /// NumerationRange, NUMRANGE, NumRanges and numRanges resolve to 51; numRanges gets there
        /// through NumRanges.
        /// </summary>
        [TzLocalizationAttribute(533105, "Number Range", null)]
        [TzDescription("Number range for transactions")]
        [TzTableLicense(TzLicenseItemType.NumberRange)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "NumRange", typeof(TzNumRangeFilter), typeof(TzNumRangeFrnFilter), TzNumRangeFilter.numRangeID, TzNumRangeFilter.code, TzNumRangeFilter.name, TzNumRangeFrnFilter.fiscalYearName)]
        NumRange = 51,

        /// <summary>
        /// Settings only, with the key as the sole field.
        /// </summary>
        [TzTableSettings(false, "OrderField", typeof(TzOrderFieldFilter), typeof(TzOrderFieldFrnFilter), TzOrderFieldFilter.orderFieldID)]
        OrderField = 52,

        /// <summary>
        /// Settings only, with the key as the sole field.
        /// </summary>
        [TzTableSettings(false, "Outbox", typeof(TzOutboxFilter), typeof(TzOutboxFrnFilter), TzOutboxFilter.outboxID)]
        Outbox = 53,

        /// <summary>
        /// Partners resolves to 54; tblPartner has its own number, 386.
        /// </summary>
        [TzLocalizationAttribute(533078, "Partner", null)]
        [TzDescription("Partner list")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Partner", typeof(TzPartnerFilter), typeof(TzPartnerFrnFilter), TzPartnerFilter.partnerID)]
        Partner = 54,

        /// <summary>
        /// Licensed through the PartyAddress item and given modify fields. fiParty, GenPartyTotal,
        /// Parties, PARTY, PARTY_REL, PartyTable, tabCashMovement, TBL_PARTY, tblParty and
        /// vwMFCI003 resolve to 55.
        /// </summary>
        [TzLocalizationAttribute(533079, "Party", null)]
        [TzDescription("Party list")]
        [TzTableLicense(TzLicenseItemType.PartyAddress)]
        [TzPartyCoincedenceClass()]
        [TzModifyTable(TzPartyFilter.modifyDate, TzPartyFilter.userFID)]
        [TzTableSettings(false, "Party", typeof(TzPartyFilter), typeof(TzPartyFrnFilter), TzPartyFilter.partyID, TzPartyFilter.partyNum, TzPartyFilter.freePartyNum)]
        Party = 55,

        /// <summary>
        /// Licensed through TzPaymentTableLicense, with no coincidence class. Its validation field
        /// isDeleted comes from TzPaymentFrnFilter. PAYMENT, PaymentDefaultValue, Payments,
        /// tbPayment, toPayment, tPayment and tPayments resolve to 56, but TBL_PAYMENT (369) and
        /// PaymentTable (290) do not.
        /// </summary>
        [TzLocalizationAttribute(533080, "Payment", null)]
        [TzDescription("Payment list")]
        [TzPaymentTableLicense()]
        [TzValidationCriteria(TzPaymentFrnFilter.isDeleted, false)]
        [TzTableSettings(false, "Payment", typeof(TzPaymentFilter), typeof(TzPaymentFrnFilter), TzPaymentFilter.paymentID, TzPaymentFrnFilter.paymentNum, TzPaymentFrnFilter.docDate)]
        Payment = 56,

        /// <summary>
        /// bntpaymentorder, PaymentOrders and tPaymentOrders resolve to 57.
        /// </summary>
        [TzLocalizationAttribute(533081, "Payment Order", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "PaymentOrder", typeof(TzPaymentOrderFilter), typeof(TzPaymentOrderFrnFilter), TzPaymentOrderFilter.paymentOrderID, TzPaymentOrderFilter.orderNum)]
        PaymentOrder = 57,

        /// <summary>
        /// Lists orderNum and creationDate from the Frn enum after the key, and has no coincidence
        /// class.
        /// </summary>
        [TzLocalizationAttribute(533117, "Payment Order Detail", null)]
        [TzTableSettings(false, "PaymentOrderDetail", typeof(TzPaymentOrderDetailFilter), typeof(TzPaymentOrderDetailFrnFilter), TzPaymentOrderDetailFilter.paymentOrderDetailID, TzPaymentOrderDetailFrnFilter.orderNum, TzPaymentOrderDetailFrnFilter.creationDate)]
        PaymentOrderDetail = 58,

        /// <summary>
        /// Here the coincidence class follows the settings, which has no effect on the member.
        /// </summary>
        [TzLocalizationAttribute(533118, "Payment Order Transaction", null)]
        [TzTableSettings(false, "PaymentOrderTransaction", typeof(TzPaymentOrderTransactionFilter), typeof(TzPaymentOrderTransactionFrnFilter), TzPaymentOrderTransactionFilter.paymentOrderTransactionID)]
        [TzCoincedenceClass()]
        PaymentOrderTransaction = 59,

        /// <summary>
        /// bntpaymentorderinvoice, PaymentOrderInvoices, TBL_PAYMENTORDERINV and
        /// tPaymentOrderInvoices resolve to 60.
        /// </summary>
        [TzLocalizationAttribute(533119, "Payment Order Invoice", null)]
        [TzTableSettings(false, "PaymentOrderInvoice", typeof(TzPaymentOrderInvoiceFilter), typeof(TzPaymentOrderInvoiceFrnFilter), TzPaymentOrderInvoiceFilter.paymentOrderInvoiceID)]
        [TzCoincedenceClass()]
        PaymentOrderInvoice = 60,

        /// <summary>
        /// Its validation field comes from TzPaymentRunFrnFilter and it has no coincidence class.
        /// PAYMENTRUN, PaymentRuns, TBL_PAYMENTRUN, tPaymentRun and tPaymentRuns resolve to 61.
        /// </summary>
        [TzLocalizationAttribute(533082, "PaymentRun", null)]
        [TzDescription("Payment run list")]
        [TzValidationCriteria(TzPaymentRunFrnFilter.isDeleted, false)]
        [TzTableSettings(false, "PaymentRun", typeof(TzPaymentRunFilter), typeof(TzPaymentRunFrnFilter), TzPaymentRunFilter.paymentRunID)]
        PaymentRun = 61,

        /// <summary>
        /// Five of its seven fields come from TzPayMethodFrnFilter. CabPaymethod, fiPayMethod,
        /// PAYMETHOD, PayMethods, TBL_PAYMETHOD and TERMS_OF_PAY resolve to 62, while PaymentMethod
        /// has its own number, 282.
        /// </summary>
        [TzLocalizationAttribute(533083, "PayMethod", null)]
        [TzDescription("Payment methods of party")]
        [TzPayMethodCoincedenceClass()]
        [TzTableSettings(false, "PayMethod", typeof(TzPayMethodFilter), typeof(TzPayMethodFrnFilter), TzPayMethodFilter.payMethodID, TzPayMethodFilter.name, TzPayMethodFrnFilter.partyName, TzPayMethodFrnFilter.partyShortName, TzPayMethodFrnFilter.partyNum, TzPayMethodFrnFilter.freePartyNum, TzPayMethodFrnFilter.accountCode)]
        PayMethod = 62,

        /// <summary>
        /// CabPayterm, Payterm, PayTerms and tabPayTermView resolve to 63. PaymentTerm (291) and
        /// tblPayTerm (387) are separate numbers.
        /// </summary>
        [TzLocalizationAttribute(533084, "PayTerm", null)]
        [TzDescription("Payment term in days")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "PayTerm", typeof(TzPayTermFilter), typeof(TzPayTermFrnFilter), TzPayTermFilter.payTermID, TzPayTermFilter.code, TzPayTermFilter.description, TzPayTermFilter.dueDays)]
        PayTerm = 63,

        /// <summary>
        /// PaytermDetail, PayTermDetails, TBL_PAYTERMDETAIL and tblPayTermDetail resolve to 64.
        /// </summary>
        [TzLocalizationAttribute(533085, "PayTerm Detail", null)]
        [TzDescription("Payment term detail - which percent discount is valid within days number")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "PayTermDetail", typeof(TzPayTermDetailFilter), typeof(TzPayTermDetailFrnFilter), TzPayTermDetailFilter.payTermDetailID, TzPayTermDetailFilter.payTermDetailID, TzPayTermDetailFilter.withinDays, TzPayTermDetailFilter.discount, TzPayTermDetailFrnFilter.code)]
        PayTermDetail = 64,

        /// <summary>
        /// A system-marked table whose settings list only the key.
        /// </summary>
        [TzSystemTable()]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "PayType", typeof(TzPayTypeFilter), typeof(TzPayTypeFrnFilter), TzPayTypeFilter.payTypeID)]
        PayType = 65,

        /// <summary>
        /// Uses the Person-specific coincidence class, and four of its fields come from the Frn
        /// enum.
        /// </summary>
        [TzLocalizationAttribute(533086, "Person", null)]
        [TzDescription("Person info per party, debtor and creditor")]
        [TzPersonCoincedenceClass()]
        [TzTableSettings(false, "Person", typeof(TzPersonFilter), typeof(TzPersonFrnFilter), TzPersonFilter.personID, TzPersonFilter.firstName, TzPersonFrnFilter.partyName, TzPersonFrnFilter.partyShortName, TzPersonFrnFilter.partyNum, TzPersonFrnFilter.freePartyNum)]
        Person = 66,

        [TzSystemTable()]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "PersonRole", typeof(TzPersonRoleFilter), typeof(TzPersonRoleFrnFilter), TzPersonRoleFilter.personRoleID)]
        PersonRole = 67,

        /// <summary>
        /// Has no licence and no coincidence class. Its twelve-field list interleaves main and Frn
        /// fields. Many names resolve to 68, including POSTING, Postings, T_POSTING, TBL_POSTING,
        /// tPosting, TransactionPosting, TzPosting and vwMFCI021; CabPosting2 (158) and
        /// TransPosting (427) do not.
        /// </summary>
        [TzLocalizationAttribute(533087, "Posting", null)]
        [TzDescription("Transaction postings list")]
        [TzTableSettings(false, "Posting", typeof(TzPostingFilter), typeof(TzPostingFrnFilter), TzPostingFilter.postingID,
        TzPostingFilter.postingIndex, TzPostingFrnFilter.docNum, TzPostingFrnFilter.docDate,
        TzPostingFrnFilter.invoiceNum, TzPostingFilter.freeCode, TzPostingFrnFilter.accountCode,
        TzPostingFilter.amount, TzPostingFilter.fcAmount,
        TzPostingFilter.vatAmount, TzPostingFilter.vatFcAmount, TzPostingFilter.exchangeRate)]
        Posting = 68,

        /// <summary>
        /// GenPartyProduct resolves to 69.
        /// </summary>
        [TzTableSettings(false, "PartyProduct", typeof(TzPartyProductFilter), typeof(TzPartyProductFrnFilter), TzPartyProductFilter.partyProductID)]
        [TzCoincedenceClass()]
        PartyProduct = 69,

        /// <summary>
        /// Licensed with false and without a coincidence class. CabRecuPosting, RecurrentPostings
        /// and RecurrentPostingTemplate resolve to 70.
        /// </summary>
        [TzLocalizationAttribute(533103, "Recurrent Posting", null)]
        [TzDescription("Recurrent transaction postings list")]
        [TzTableLicense(TzLicenseItemType.RecurrentTransaction, false)]
        [TzTableSettings(false, "RecurrentPosting", typeof(TzRecurrentPostingFilter), typeof(TzRecurrentPostingFrnFilter), TzRecurrentPostingFilter.recurrentPostingID, TzRecurrentPostingFrnFilter.docType, TzRecurrentPostingFrnFilter.userName, TzRecurrentPostingFilter.freeCode)]
        RecurrentPosting = 70,

        /// <summary>
        /// Here TzModifyTable is written after the settings; its fields are modifyDate and userFID.
        /// CabRecuTransaction, RecurrentPostingTransaction and tzRecurrentTransaction resolve to
        /// 71.
        /// </summary>
        [TzLocalizationAttribute(533104, "Recurrent Transaction", null)]
        [TzDescription("Templates for automatic recurrent transaction (Accruals and Deferrals)")]
        [TzTableLicense(TzLicenseItemType.RecurrentTransaction, false)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "RecurrentTransaction", typeof(TzRecurrentTransactionFilter), typeof(TzRecurrentTransactionFrnFilter), TzRecurrentTransactionFilter.recurrentTransactionID, TzRecurrentTransactionFilter.dateValue, TzRecurrentTransactionFrnFilter.userName)]
        [TzModifyTable(TzRecurrentTransactionFilter.modifyDate, TzRecurrentTransactionFilter.userFID)]
        RecurrentTransaction = 71,

        /// <summary>
        /// RecurrentAccount, RecurrentPostingTransactionLink, RecurrentTransactionLinks,
        /// RecurrentTransLink and tzRecurrentTransactionLink resolve to 72.
        /// </summary>
        [TzLocalizationAttribute(533121, "Recurrent Transaction Link", null)]
        [TzDescription("Link between  automatic and created GL transaction")]
        [TzTableSettings(isSystemTable: false, "RecurrentTransactionLink", typeof(TzRecurrentTransactionLinkFilter),
            typeof(TzRecurrentTransactionLinkFrnFilter), TzRecurrentTransactionLinkFilter.recurrentTransactionLinkID)]
        [TzCoincedenceClass()]
        RecurrentTransactionLink = 72,

        /// <summary>
        /// Lists reminderLevel and two Frn party fields after the key. Reminders resolves to 73,
        /// while TzReminder has its own number, 440.
        /// </summary>
        [TzLocalizationAttribute(533088, "Reminder", null)]
        [TzDescription("Reminder per party about not payd invoices")]
        [TzCoincedenceClass()]
        [TzModifyTable(TzReminderFilter.modifyDate, TzReminderFilter.userFID)]
        [TzTableSettings(false, "Reminder", typeof(TzReminderFilter), typeof(TzReminderFrnFilter), TzReminderFilter.reminderID, TzReminderFilter.reminderLevel, TzReminderFrnFilter.partyNum, TzReminderFrnFilter.freePartyNum)]
        Reminder = 73,

        /// <summary>
        /// ReminderMessages resolves to 74; TzReminderMessage is a separate 443.
        /// </summary>
        [TzLocalizationAttribute(533089, "Reminder Message", null)]
        [TzDescription("Texts for reminder report according to reminder level")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "ReminderMessage", typeof(TzReminderMessageFilter), typeof(TzReminderMessageFrnFilter), TzReminderMessageFilter.reminderMessageID, TzReminderMessageFilter.header)]
        ReminderMessage = 74,

        /// <summary>
        /// ReminderMessageTitles resolves to 75, but ReminderTitles resolves to ReportTitle (85).
        /// </summary>
        [TzLocalizationAttribute(533102, "Reminder Message Titles", null)]
        [TzDescription("Titels of columns for reminder report according to language")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "ReminderMessageTitle", typeof(TzReminderMessageTitleFilter), typeof(TzReminderMessageTitleFrnFilter), TzReminderMessageTitleFilter.reminderMessageTitleID, TzReminderMessageTitleFrnFilter.languageCode)]
        ReminderMessageTitle = 75,

        /// <summary>
        /// ReminderDetails resolves to 76; TzReminderDetail is 441.
        /// </summary>
        [TzLocalizationAttribute(533090, "Reminder Detail", null)]
        [TzDescription("Detail of reminder per invoive")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "ReminderDetail", typeof(TzReminderDetailFilter), typeof(TzReminderDetailFrnFilter), TzReminderDetailFilter.reminderDetailID, TzReminderDetailFilter.reminderDetailID, TzReminderDetailFrnFilter.invoiceNum, TzReminderDetailFrnFilter.freeInvoiceNum, TzReminderDetailFrnFilter.reminderDate)]
        ReminderDetail = 76,

        /// <summary>
        /// ReminderFees resolves to 77; TzReminderFee is 442.
        /// </summary>
        [TzLocalizationAttribute(533091, "ReminderFee", null)]
        [TzDescription("Level of reminder by days")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "ReminderFee", typeof(TzReminderFeeFilter), typeof(TzReminderFeeFrnFilter), TzReminderFeeFilter.reminderFeeID)]
        ReminderFee = 77,

        /// <summary>
        /// Reports, tbReportLayout and tzReport resolve to 78.
        /// </summary>
        [TzTableSettings(false, "Report", typeof(TzReportFilter), typeof(TzReportFrnFilter), TzReportFilter.reportID, TzReportFilter.reportType)]
        Report = 78,

        [TzTableSettings(false, "ReportBody", typeof(TzReportBodyFilter), typeof(TzReportBodyFrnFilter), TzReportBodyFilter.reportBodyID, TzReportBodyFilter.name)]
        ReportBody = 79,

        /// <summary>
        /// The settings name isSystemTable and pass the remaining arguments positionally.
        /// RPCOLLECT_ae and tzReportCollection resolve to 80.
        /// </summary>
        [TzTableSettings(isSystemTable: false, "ReportCollection", typeof(TzReportCollectionFilter), typeof(TzReportCollectionFrnFilter),
            TzReportCollectionFilter.reportCollectionID, TzReportCollectionFilter.name
        )]
        ReportCollection = 80,

        [TzTableSettings(isSystemTable: false, "ReportCollectionItem", typeof(TzReportCollectionItemFilter), typeof(TzReportCollectionItemFrnFilter),
            TzReportCollectionItemFilter.reportCollectionItemID, TzReportCollectionItemFilter.reportCollectionItemID)]
        ReportCollectionItem = 81,

        /// <summary>
        /// Uses the ReportFilter-specific coincidence class. tzReportFilter and TzReportSaved
        /// resolve to 82.
        /// </summary>
        [TzReportFilterCoincedenceClass()]
        [TzTableSettings(isSystemTable: false, "ReportFilter", typeof(TzReportFilterFilter), typeof(TzReportFilterFrnFilter),
            TzReportFilterFilter.reportFilterID, TzReportFilterFilter.name)]
        ReportFilter = 82,

        [TzTableSettings(false, "ReportFilterBody", typeof(TzReportFilterBodyFilter), typeof(TzReportFilterBodyFrnFilter), TzReportFilterBodyFilter.reportFilterBodyID)]
        ReportFilterBody = 83,

        [TzCoincedenceClass()]
        [TzTableSettings(false, "ReportString", typeof(TzReportStringFilter), typeof(TzReportStringFrnFilter), TzReportStringFilter.reportStringID)]
        ReportString = 84,

        [TzCoincedenceClass()]
        [TzTableSettings(false, "ReportTitle", typeof(TzReportTitleFilter), typeof(TzReportTitleFrnFilter), TzReportTitleFilter.reportTitleID)]
        ReportTitle = 85,

        /// <summary>
        /// ReportTransactionUnpaid resolves to 86.
        /// </summary>
        [TzDescription("Link between VAT saved report and transaction ")]
        [TzCoincedenceClass()]
        [TzTableSettings(isSystemTable: false, "ReportTransaction", typeof(TzReportTransactionFilter),
            typeof(TzReportTransactionFrnFilter), TzReportTransactionFilter.reportTransactionID)]
        ReportTransaction = 86,

        /// <summary>
        /// The system marker is set while isSystemTable is passed as false. ReportTypeFooterText
        /// resolves to 87.
        /// </summary>
        [TzSystemTable()]
        [TzTableSettings(isSystemTable: false, "ReportType", typeof(TzReportTypeFilter), typeof(TzReportTypeFrnFilter),
            TzReportTypeFilter.reportTypeID)]
        ReportType = 87,

        [TzCoincedenceClass()]
        [TzTableSettings(false, "RepLanguage", typeof(TzRepLanguageFilter), typeof(TzRepLanguageFrnFilter), TzRepLanguageFilter.repLanguageID)]
        RepLanguage = 88,

        [TzTableSettings(false, "SelectField", typeof(TzSelectFieldFilter), typeof(TzSelectFieldFrnFilter), TzSelectFieldFilter.selectFieldID)]
        SelectField = 89,

        [TzCoincedenceClass()]
        [TzTableSettings(false, "StandingOrder", typeof(TzStandingOrderFilter), typeof(TzStandingOrderFrnFilter), TzStandingOrderFilter.standingOrderID, TzStandingOrderFilter.name, TzStandingOrderFilter.startDate)]
        StandingOrder = 90,

        [TzCoincedenceClass()]
        [TzTableSettings(false, "StandingOrderInvoice", typeof(TzStandingOrderInvoiceFilter), typeof(TzStandingOrderInvoiceFrnFilter), TzStandingOrderInvoiceFilter.standingOrderInvoiceID, TzStandingOrderInvoiceFrnFilter.name, TzStandingOrderInvoiceFrnFilter.startDate)]
        StandingOrderInvoice = 91,

        [TzLocalizationAttribute(533092, "Template", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "Template", typeof(TzTemplateFilter), typeof(TzTemplateFrnFilter), TzTemplateFilter.templateID, TzTemplateFilter.code, TzTemplateFilter.description)]
        Template = 92,

        [TzCoincedenceClass()]
        [TzTableSettings(false, "TemplateRecord", typeof(TzTemplateRecordFilter), typeof(TzTemplateRecordFrnFilter), TzTemplateRecordFilter.templateRecordID)]
        TemplateRecord = 93,

        [TzCoincedenceClass()]
        [TzTableSettings(false, "TemplateSettings", typeof(TzTemplateSettingsFilter), typeof(TzTemplateSettingsFrnFilter), TzTemplateSettingsFilter.templateSettingsID)]
        TemplateSettings = 94,

        /// <summary>
        /// Licensed under GeneralTransaction, with modify fields and isDeleted validation from the
        /// main filter. Transac, TRANSACTION, TransactionFrn, Transactions, TransactionTable,
        /// tTransaction, tzTransaction and VATPosting resolve to 95. Transaction_FRN,
        /// TransactionExt, TBL_TRANSACTION and tbTransaction have numbers of their own.
        /// </summary>
        [TzLocalizationAttribute(533093, "Transaction", null)]
        [TzDescription("Transaction list")]
        [TzTableLicense(TzLicenseItemType.GeneralTransaction)]
        [TzModifyTable(TzTransactionFilter.modifyDate, TzTransactionFilter.userFID)]
        [TzValidationCriteria(TzTransactionFilter.isDeleted, false)]
        [TzTableSettings(false, "Transaction", typeof(TzTransactionFilter), typeof(TzTransactionFrnFilter), TzTransactionFilter.transactionID, TzTransactionFilter.docNum, TzTransactionFrnFilter.invoiceNum, TzTransactionFilter.docDate, TzTransactionFrnFilter.originalNum, TzTransactionFrnFilter.document)]
        Transaction = 95,

        /// <summary>
        /// TransactionLinks and TransactionLinkTable resolve to 96.
        /// </summary>
        [TzDescription("Transaction links list")]
        [TzTableSettings(false, "TransactionLink", typeof(TzTransactionLinkFilter), typeof(TzTransactionLinkFrnFilter), TzTransactionLinkFilter.transactionLinkID)]
        TransactionLink = 96,

        /// <summary>
        /// Licensed through TzUserAccountTableLicense. User, USER, UserAccounts, SubUserAccount and
        /// _FRM_UserAccount resolve to 97, while UserAccount2 (454) and tzt_UserAccount (446) do
        /// not.
        /// </summary>
        [TzLocalizationAttribute(533094, "UserAccount", null)]
        [TzUserAccountTableLicense()]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "UserAccount", typeof(TzUserAccountFilter), typeof(TzUserAccountFrnFilter), TzUserAccountFilter.userID, TzUserAccountFilter.name)]
        UserAccount = 97,

        /// <summary>
        /// Licensed through TzUserClientTableLicense. clX_USR, User_Client, USERCLIENT, UserClients
        /// and SubUserClient resolve to 98.
        /// </summary>
        [TzLocalizationAttribute(533095, "UserClient", null)]
        [TzUserClientTableLicense()]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "UserClient", typeof(TzUserClientFilter), typeof(TzUserClientFrnFilter), TzUserClientFilter.userClientID, TzUserClientFrnFilter.userName, TzUserClientFrnFilter.clientName)]
        UserClient = 98,

        /// <summary>
        /// Lists the userName and clientName Frn fields after the key, as UserClient does.
        /// UserFiscalYears resolves to 99.
        /// </summary>
        [TzLocalizationAttribute(533095, "UserFiscalYear", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "UserFiscalYear", typeof(TzUserFiscalYearFilter), typeof(TzUserFiscalYearFrnFilter), TzUserFiscalYearFilter.userFiscalYearID, TzUserFiscalYearFrnFilter.userName, TzUserFiscalYearFrnFilter.clientName)]
        UserFiscalYear = 99,

        [TzLocalizationAttribute(533096, "UserGroup", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "UserGroup", typeof(TzUserGroupFilter), typeof(TzUserGroupFrnFilter), TzUserGroupFilter.userGroupID)]
        UserGroup = 100,

        /// <summary>
        /// GenVat, Vat, VATCode, VATCodes and VATs resolve to 101; VATChargeCode has its own
        /// number, 462.
        /// </summary>
        [TzLocalizationAttribute(533097, "VAT", null)]
        [TzDescription("VAT list")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "VAT", typeof(TzVATFilter), typeof(TzVATFrnFilter), TzVATFilter.vatID, TzVATFilter.code)]
        VAT = 101,

        /// <summary>
        /// The only entry carrying TzValidationTableInfo, passed true.
        /// </summary>
        [TzLocalizationAttribute(533111, "VAT Group", null)]
        [TzDescription("Contains VAT groups")]
        [TzCoincedenceClass()]
        [TzValidationTableInfo(true)]
        [TzTableSettings(false, "VATGroup", typeof(TzVATGroupFilter), typeof(TzVATGroupFrnFilter), TzVATGroupFilter.vatGroupID, TzVATGroupFilter.code)]
        VATGroup = 102,

        [TzLocalizationAttribute(533098, "VAT Group Detail", null)]
        [TzDescription("Contains VAT group used for reports")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "VATGroupDetail", typeof(TzVATGroupDetailFilter), typeof(TzVATGroupDetailFrnFilter), TzVATGroupDetailFilter.vatGroupDetailID)]
        VATGroupDetail = 103,

        [TzLocalizationAttribute(533099, "VAT Period", null)]
        [TzDescription("Periods of VAT rules")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "VATPeriod", typeof(TzVATPeriodFilter), typeof(TzVATPeriodFrnFilter), TzVATPeriodFilter.vatPeriodID)]
        VATPeriod = 104,

        [TzLocalizationAttribute(533099, "VAT Period Group", null)]
        [TzDescription("Groups which are used within period")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "VATPeriodGroup", typeof(TzVATPeriodGroupFilter), typeof(TzVATPeriodGroupFrnFilter), TzVATPeriodGroupFilter.vatPeriodGroupID, TzVATPeriodGroupFilter.vatPeriodGroupID, TzVATPeriodGroupFrnFilter.groupCode)]
        VATPeriodGroup = 105,

        /// <summary>
        /// The key vatRateID is listed twice, followed by three Frn fields. VATRATE, VatRate,
        /// VATRates, sysVATRate and TzVATRate resolve to 106.
        /// </summary>
        [TzLocalizationAttribute(533100, "VAT Rate", null)]
        [TzDescription("VAT details - rate and quote")]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "VATRate", typeof(TzVATRateFilter), typeof(TzVATRateFrnFilter), TzVATRateFilter.vatRateID, TzVATRateFilter.vatRateID, TzVATRateFrnFilter.code, TzVATRateFrnFilter.accountCode, TzVATRateFrnFilter.dateFrom)]
        VATRate = 106,

        /// <summary>
        /// Zipcode resolves to 107; Tzd_ZipCode (436) and ZIP (483) are separate numbers.
        /// </summary>
        [TzLocalizationAttribute(533101, "ZipCode", null)]
        [TzCoincedenceClass()]
        [TzTableSettings(false, "ZipCode", typeof(TzZipCodeFilter), typeof(TzZipCodeFrnFilter), TzZipCodeFilter.zipcodeID)]
        ZipCode = 107,

        /// <summary>
        /// From here to BankConnection the first argument is true and there is no localisation,
        /// licence or coincidence attribute. Passing sortOrder: null hands the parameter a null
        /// reference, so the field list here is null rather than empty; PartyTurnover does the
        /// same.
        /// </summary>
        [TzTableSettings(true, "COABalance", typeof(TzCOABalanceFilter), typePartial: null, sortOrder: null)]
        COABalance = 108,

        /// <summary>
        /// typePartial is null, and the single listed field, login, is not an ID field.
        /// </summary>
        [TzTableSettings(true, "GlobalLogin", typeof(TzGlobalLoginFilter), typePartial: null, TzGlobalLoginFilter.login)]
        GlobalLogin = 109,

        [TzTableSettings(true, "PartyTurnover", typeof(TzPartyTurnoverFilter), typePartial: null, sortOrder: null)]
        PartyTurnover = 110,
        
        [TzTableSettings(true, "TemplateClient", typeof(TzTemplateClientFilter), typePartial: null, TzTemplateClientFilter.code)]
        TemplateClient = 111,

        [TzTableSettings(true, "PaymentDetail", typeof(TzPaymentDetailFilter), typePartial: null, TzPaymentDetailFilter.paymentDetilID)]
        PaymentDetail = 112,

        [TzTableSettings(true, "TestTable1", typeof(TzTestTable1Filter), typePartial: null, TzTestTable1Filter.testTable1ID)]
        TestTable1 = 113,

        /// <summary>
        /// Lists errorMessage as its only field, with no ID field.
        /// </summary>
        [TzTableSettings(true, "GenericError", typeof(TzGenericErrorFilter), typePartial: null, TzGenericErrorFilter.errorMessage)]
        GenericError = 114,

        [TzTableSettings(true, "TestTable2", typeof(TzTestTable2Filter), typePartial: null, TzTestTable2Filter.testTable2ID)]
        TestTable2 = 115,

        /// <summary>
        /// Its settings name the table WebUser but give TzTestTable2Filter and its testTable2ID
        /// field.
        /// </summary>
        [TzTableSettings(true, "WebUser", typeof(TzTestTable2Filter), typePartial: null, TzTestTable2Filter.testTable2ID)]
        WebUser = 116,

        /// <summary>
        /// With LocLanguage, one of the two entries among the true-flagged ones that supply a
        /// foreign-field type. _LOC_Language resolves to LocLanguage (118).
        /// </summary>
        [TzTableSettings(true, "Localization", typeof(TzLocalizationFilter), typeof(TzLocalizationFrnFilter), TzLocalizationFilter.localizationID)]
        Localization = 117,

        [TzTableSettings(true, "LocLanguage", typeof(TzLocLanguageFilter), typeof(TzLocLanguageFrnFilter), TzLocLanguageFilter.locLanguageID)]
        LocLanguage = 118,

        /// <summary>
        /// The single listed field is release.
        /// </summary>
        [TzTableSettings(true, "Settings", typeof(TzSettingsFilter), typePartial: null, TzSettingsFilter.release)]
        Settings = 119,

        /// <summary>
        /// The filter types here are BankConnectionFilter and BankConnectionFrnFilter, without the
        /// Tz prefix the others use, and the key is Id.
        /// </summary>
        [TzTableSettings(isSystemTable: true, "BankConnection", typeof(BankConnectionFilter),
            typeof(BankConnectionFrnFilter), BankConnectionFilter.Id)]
        BankConnection = 120,

        /// <summary>
        /// Tables of a template client's backup that TzSQLManager leaves out when it copies the
        /// template clients into a new database. The catalogue describes no fields of them; they are
        /// stored under their member names.
        /// </summary>
        RegLine = 121,
        /// <summary>
        /// Continues the written run after RegLine = 121 and carries no settings, like every member
        /// from RegLine on.
        /// </summary>
        TemplateCostAccMapping = 122,
        TemplateCost = 123,
        Branch = 124,
        // The other names that the server's code gives a table follow. One that is the declared table
        // whose field enum its callers use is an alias of it and so reads that table's settings; one
        // with a number of its own has no settings and is stored under its member name.
        _FRM_Software = DBInfo,
        _FRM_UserAccount = UserAccount,
        _LOC_Language = LocLanguage,
        _RT_Clients = Client,
        AccArea = AccountArea,
        ACCOUNT = Account,
        ACCOUNT_AREAS = AccountArea,
        Accountarea = AccountArea,
        /// <summary>
        /// Resolves through ACCOUNT_AREAS to AccountArea, giving 2.
        /// </summary>
        AccountAreas = ACCOUNT_AREAS,
        AccountCompany = IsDefault,
        /// <summary>
        /// The first member after Branch with a number of its own. No member takes 125 to 130 or
        /// 132, so Enum.IsDefined returns false for them.
        /// </summary>
        AccountGroup = 131,
        Accounts = Account,
        /// <summary>
        /// Resolves through Accounts to Account, giving 1.
        /// </summary>
        ACCOUNTS = Accounts,
        acX_CON = 133,
        AddressNum = 134,
        AddressProvisioned = 135,
        Analytical = 136,
        Assignments = Assignment,
        /// <summary>
        /// Resolves to IsDefault (47), like AccountCompany above.
        /// </summary>
        Attribute = IsDefault,
        Balances = Balance,
        BalanceSheet = Balance,
        BalanceSide = Balance,
        BalanceState = Balance,
        BANK = Bank,
        BankAccounts = BankAccount,
        BankAccountTable = BankAccount,
        BankDataLink = BankLink,
        BankLinks = BankLink,
        Banks = Bank,
        bntpaymentorder = PaymentOrder,
        bntpaymentorderdetail = PaymentOrderDetail,
        bntpaymentorderinvoice = PaymentOrderInvoice,
        bntpaymentordertransaction = PaymentOrderTransaction,
        Booking = 152,
        BUDGET = Budget,
        BUDGET_PERIODS = BudgetPeriod,
        BUDGETPERIOD = BudgetPeriod,
        BudgetPeriods = BUDGET_PERIODS,
        Budgets = Budget,
        CabInvoice = Invoice,
        CabPaymethod = PayMethod,
        CabPayterm = PayTerm,
        CabPosting2 = 158,
        CabRecuPosting = RecurrentPosting,
        CabRecuTransaction = RecurrentTransaction,
        CabTransaction = 161,
        /// <summary>
        /// Resolves to Budget (12).
        /// </summary>
        CameralisticCategory = Budget,
        CashBook = 163,
        ChartOfAccounts = COA,
        CLIENT = Client,
        CLIENT_TABLE = Client,
        /// <summary>
        /// Resolves to Currency (28), not to Account.
        /// </summary>
        ClientAccount = Currency,
        ClientCfgView = IsDefault,
        ClientDefault = IsDefault,
        Clients = Client,
        CLIENTS_it = Client,
        ClientSetting = IsDefault,
        ClientSettings = Client,
        ClientStorageDef = 173,
        clX_ADR = 174,
        clX_USR = UserClient,
        Coa = COA,
        COA_TREE_VIEW_STATES = COATreeViewState,
        COAGridColumns = COAGridColumn,
        COAHeader = COA,
        COALevelFilter = COA,
        CoaTrees = COATreeView,
        COATreeViewA = COATreeView,
        COATreeViewItem = COATreeView,
        COATreeViewLink = COATreeViewState,
        CoaTreeViewStates = COA_TREE_VIEW_STATES,
        CoaViews = COAView,
        /// <summary>
        /// Resolves to COA (16), while CoaViews one line up resolves to COAView (20). The two names
        /// differ only in case, so a case-insensitive parse of that spelling can return either
        /// value.
        /// </summary>
        COAVIEWS = COA,
        ColumnsToZero = 185,
        Correction = 186,
        COST_CENTER = CostCenter,
        COSTCENTER = CostCenter,
        CostCenterMethods = CostCenterMethod,
        CostCenters = CostCenter,
        Counter = CounterDetail,
        Counterdetail = CounterDetail,
        CounterDetails = CounterDetail,
        COUNTRY = Country,
        Countrys = Country,
        CreditorAddress = 192,
        Creditors = Creditor,
        Currencies = Currency,
        CURRENCY = Currency,
        CurrencyDailyRate = CurrencyRate,
        CurrencyRates = CurrencyRate,
        Currencys = Currency,
        CurrencyWorkFlow = 198,
        DatabaseDefaults = IsDefault,
        dbCurrencies = Currency,
        dbCurrencyRate = CurrencyRate,
        dbX_FS = 202,
        DebtorAddress = 203,
        DebtorBankAccount = 204,
        Debtors = Debtor,
        DepartureCountry = 206,
        Depreciations = Depreciation,
        Destination = 208,
        Doc = 209,
        Document = 210,
        DocumentType = 211,
        eAccount = Account,
        eAccountArea = AccountArea,
        eBudget = Budget,
        eBudgetPeriods = BUDGET_PERIODS,
        eClient = Client,
        eCOA = COA,
        eCOAGridColumn = COAGridColumn,
        eCOATreeView = COATreeView,
        eCOATreeViewState = COATreeViewState,
        eFiscalYear = FiscalYear,
        Error = 212,
        ErrorProtocol = 213,
        /// <summary>
        /// Points at ErrorProtocol's own 213, so an alias may also target a member that has no
        /// settings.
        /// </summary>
        ERRORPROTOCOL = ErrorProtocol,
        ESRDetailTable = ESRDetail,
        EvaluationConfig = 215,
        ExchangeRate = CurrencyRate,
        EXCHRATE_cl = 217,
        ExtendedUserAccount = 218,
        ExternalFolder = 219,
        fiBankAccount = BankAccount,
        fiInvoice = Invoice,
        Filial = 222,
        FinancialReportItem = 223,
        fiParty = Party,
        fiPayMethod = PayMethod,
        fiPosting = Posting,
        FISCAL_YEAR = FiscalYear,
        FiscalData = IsDefault,
        FISCALYEAR = FiscalYear,
        FiscalYearDate = FiscalYear,
        fiscalYearIntervalGroup = 229,
        fiscalYearIntervalLineTy = 230,
        FiscalYears = FiscalYear,
        FiscalYearTy = FiscalYear,
        FISYEAR_ae = FiscalYear,
        FixedAssetsFy = 234,
        FixedAssetsFyAccount = 235,
        fNetDocPrintPreviewOptions = 236,
        fNetDocPrintPreviewReportTitles = 237,
        GenAccount = Account,
        GenDebtor = Debtor,
        /// <summary>
        /// Resolves to Creditor (26), not to Party.
        /// </summary>
        GenParty = Creditor,
        GenPartyProduct = PartyProduct,
        GenPartyTotal = Party,
        GenVat = VAT,
        GlblConfig = 244,
        Header = 245,
        Income = 246,
        InterestRateHistory = InterestRate,
        InterestRates = InterestRate,
        Interests = Interest,
        InventoryMoves = 250,
        INVOICE = Invoice,
        INVOICE_TABLE = Invoice,
        InvoiceBalanceFrn = InvoiceBalance,
        InvoiceBalances = InvoiceBalance,
        InvoiceDefaultValue = IsDefault,
        InvoiceJournal = Invoice,
        Invoices = Invoice,
        InvoicesBalance = InvoiceBalance,
        /// <summary>
        /// Resolves through INVOICE_TABLE to Invoice, giving 45.
        /// </summary>
        InvoiceTable = INVOICE_TABLE,
        IS_DEFAULT = IsDefault,
        IsDefaults = IsDefault,
        JourCostCenterJournal = 259,
        KeyAccountArea = COA,
        LANGUAGE = Language,
        Languages = Language,
        LegacySetting = 262,
        LiquidityGroup = LiquidityGroupType,
        LoginAsUser = 264,
        MandaLinks = MandaLink,
        Mandant = IsDefault,
        MasterData = IsDefault,
        NumberRange = NumRange,
        NumerationRange = NumRange,
        NUMRANGE = NumRange,
        NumRanges = NumRange,
        /// <summary>
        /// Resolves through NumRanges to NumRange (51); it differs from NumRanges only by the first
        /// letter's case and shares its value.
        /// </summary>
        numRanges = NumRanges,
        NumRangeTransactions = 271,
        ObbenixFiscalYear = FiscalYear,
        ObbenixUser = UserAccount,
        ObbenixUserClient = UserClient,
        ObbenixUserFiscalYear = UserFiscalYear,
        ObbenixUserGroup = UserGroup,
        Parties = Party,
        Partners = Partner,
        PARTY = Party,
        PARTY_REL = Party,
        PartyTable = Party,
        PAYMENT = Payment,
        PaymentDefaultValue = Payment,
        PaymentMethod = 282,
        PaymentMethodAssignment = 283,
        PaymentOrderDetails = PaymentOrderDetail,
        PaymentOrderInvoices = PaymentOrderInvoice,
        PaymentOrders = PaymentOrder,
        PaymentOrderTransactions = PaymentOrderTransaction,
        PAYMENTRUN = PaymentRun,
        PaymentRuns = PaymentRun,
        Payments = Payment,
        PaymentTable = 290,
        PaymentTerm = 291,
        PaymentTypes = 292,
        PAYMETHOD = PayMethod,
        PayMethods = PayMethod,
        Payterm = PayTerm,
        PaytermDetail = PayTermDetail,
        PayTermDetails = PayTermDetail,
        PayTerms = PayTerm,
        PayThreshold = 296,
        PeriodPosting = Balance,
        PERSON = Person,
        Persons = Person,
        Post = Posting,
        POSTING = Posting,
        POSTING_TABLE = Posting,
        PostingFrnExt = 301,
        Postings = Posting,
        qCOAViewAccView = COAView,
        qx_NetLanguageFind = 304,
        RecurrentAccount = RecurrentTransactionLink,
        RecurrentPostingDetail = 306,
        RecurrentPostings = RecurrentPosting,
        RecurrentPostingTemplate = RecurrentPosting,
        RecurrentPostingTransaction = RecurrentTransaction,
        RecurrentPostingTransactionLink = RecurrentTransactionLink,
        RecurrentTransactionLinks = RecurrentTransactionLink,
        RecurrentTransLink = RecurrentTransactionLink,
        ReminderDetails = ReminderDetail,
        ReminderFees = ReminderFee,
        ReminderMessages = ReminderMessage,
        ReminderMessageTitles = ReminderMessageTitle,
        Reminders = Reminder,
        ReminderTitles = ReportTitle,
        RemunerationAccount = 319,
        RepLanguages = RepLanguage,
        ReportBodyTemplate = 321,
        ReportJob = 322,
        ReportLanguage = 323,
        ReportLanguages = 324,
        Reports = Report,
        ReportTransactionUnpaid = ReportTransaction,
        ReportTypeFooterText = ReportType,
        Route = 328,
        RPCOLLECT_ae = ReportCollection,
        SalesCondition = 330,
        Sequences = 331,
        ServerFolder = 332,
        Service = 333,
        StandingOrderInvoices = StandingOrderInvoice,
        StandingOrders = StandingOrder,
        SubClient = IsDefault,
        SubsidiaryAccountAssignment = Assignment,
        SubUserAccount = UserAccount,
        SubUserClient = UserClient,
        Symbol = 340,
        sysAccount = Account,
        sysBalance = Balance,
        sysBankAccount = BankAccount,
        sysBudgetPeriod = BudgetPeriod,
        sysCOATreeView = COATreeView,
        sysCOATreeViewState = COATreeViewState,
        sysCOAView = COAView,
        sysCounterDetail = CounterDetail,
        sysCurrency = Currency,
        sysVATRate = VATRate,
        T_COSTCENTER = CostCenter,
        T_COSTCENTERMETHOD = CostCenterMethod,
        T_POSTING = Posting,
        /// <summary>
        /// Resolves to Party (55).
        /// </summary>
        tabCashMovement = Party,
        tabInvoiceView = 345,
        tabIsDefault = IsDefault,
        tabLanguageView = IsDefault,
        TABLE_FiscalYear = FiscalYear,
        tabPayTermView = PayTerm,
        tabReportTitle = ReportTitle,
        tabTransaction = 351,
        tAccount = Account,
        tAClient = Client,
        Task = 354,
        TaskEvent = 355,
        TaskObject = 356,
        TaskType = 357,
        TaskTypeStatus = 358,
        TaxPolicy = 359,
        tb_Account = Account,
        tb_COATreeView = COATreeView,
        tb_CounterDetail = CounterDetail,
        tBankAccounts = BankAccount,
        tBanks = Bank,
        TBL_CREDITOR = Creditor,
        TBL_DEBTOR = Debtor,
        TBL_INVOICE = Invoice,
        TBL_PARTY = Party,
        /// <summary>
        /// Has its own number, 369, while TBL_INVOICE and TBL_PARTY beside it are aliases, so it
        /// does not read Payment's settings.
        /// </summary>
        TBL_PAYMENT = 369,
        TBL_PAYMENTORDERINV = PaymentOrderInvoice,
        TBL_PAYMENTORDERTRAN = PaymentOrderTransaction,
        TBL_PAYMENTRUN = PaymentRun,
        TBL_PAYMETHOD = PayMethod,
        TBL_PAYTERMDETAIL = PayTermDetail,
        TBL_POSTING = Posting,
        TBL_TRANSACTION = 376,
        /// <summary>
        /// Has its own number, 377, while tBanks resolves to Bank (7).
        /// </summary>
        tblBank = 377,
        tblBankAccount = BankAccount,
        tblClient = Client,
        tblCountry = 380,
        /// <summary>
        /// Resolves through TBL_CREDITOR to Creditor (26). It sits between tblCountry = 380 and
        /// tblCurrency = 381, which stay consecutive because an alias takes no number of its own.
        /// </summary>
        tblCreditor = TBL_CREDITOR,
        tblCurrency = 381,
        tblDebtor = TBL_DEBTOR,
        tblDepreciation = Depreciation,
        tblInterest = 383,
        tblInvoice = TBL_INVOICE,
        tblLanguage = 384,
        tblNumRange = 385,
        tblPartner = 386,
        tblParty = TBL_PARTY,
        tblPayTerm = 387,
        tblPayTermDetail = TBL_PAYTERMDETAIL,
        tblPosting = TBL_POSTING,
        tbPayment = Payment,
        tbPosting = Posting,
        tbReportLayout = Report,
        tbTransaction = 391,
        tBudget = Budget,
        tBudgetPeriodAccTransAmounts = BudgetPeriod,
        tClients = Client,
        tCOATreeView = 395,
        tCurrencies = Currency,
        Template_Settings = TemplateSettings,
        Terms = 397,
        TERMS_OF_PAY = PayMethod,
        tFiscalYear = FiscalYear,
        tInvoice = Invoice,
        tInvoices = Invoice,
        tIsDefault = IsDefault,
        tMpCOATreeView = 403,
        toPayment = Payment,
        tPayment = Payment,
        tPaymentOrderDetails = PaymentOrderDetail,
        tPaymentOrderInvoices = PaymentOrderInvoice,
        tPaymentOrders = PaymentOrder,
        tPaymentOrderTransactions = PaymentOrderTransaction,
        tPaymentRun = PaymentRun,
        tPaymentRuns = PaymentRun,
        tPayments = Payment,
        /// <summary>
        /// Resolves through T_POSTING to Posting (68).
        /// </summary>
        tPosting = T_POSTING,
        tPostings = Posting,
        Transac = Transaction,
        TRANSAC_cl = 415,
        TransAccount = 416,
        TRANSACTION = Transaction,
        /// <summary>
        /// Has its own number, 417, while TransactionFrn further down resolves to Transaction (95).
        /// </summary>
        Transaction_FRN = 417,
        Transaction_Report = 418,
        TRANSACTION_TABLE = Transaction,
        TransactionExt = 420,
        TransactionFrn = Transaction,
        TransactionLinkExt = 421,
        TransactionLinks = TransactionLink,
        TransactionLinkTable = TransactionLink,
        TransactionPosting = Posting,
        Transactions = Transaction,
        TransactionTable = TRANSACTION_TABLE,
        TransactionTemplate = 426,
        TransPosting = 427,
        TTB_INVOICE = Invoice,
        TTB_POSTING = Posting,
        tTransaction = Transaction,
        tz_Client = Client,
        tz_Cons_Entry = 431,
        tz_User_Clients = 432,
        tz_User_Users = 433,
        tz_User_Web_Users = 434,
        tzAccount = Account,
        tzAutoText = AutoText,
        tzBankConnectionSettings = BankConnectionSettings,
        tzClient = Client,
        Tzd_Party = 435,
        Tzd_ZipCode = 436,
        tzFiscalYear = FiscalYear,
        /// <summary>
        /// Has its own number, 437, and is not Invoice (45); likewise TzPerson is 438, not Person.
        /// </summary>
        TzInvoice = 437,
        TzPerson = 438,
        TzPosting = Posting,
        tzRecurrentTransaction = RecurrentTransaction,
        tzRecurrentTransactionLink = RecurrentTransactionLink,
        TzReminder = 440,
        TzReminderDetail = 441,
        TzReminderFee = 442,
        TzReminderMessage = 443,
        tzReport = Report,
        tzReportCollection = ReportCollection,
        tzReportCollectionItem = ReportCollectionItem,
        tzReportErrorLog = 444,
        tzReportFilter = ReportFilter,
        tzReportFilterBody = ReportFilterBody,
        TzReportSaved = ReportFilter,
        tzt_UserAccount = 446,
        tzTransaction = Transaction,
        TzVATGroupDetail = VATGroupDetail,
        TzVATPeriod = VATPeriod,
        TzVATRate = VATRate,
        Unit = 450,
        UnitEquivalence = 451,
        US_GRP = UserGroup,
        User = UserAccount,
        /// <summary>
        /// Resolves through User to UserAccount (97).
        /// </summary>
        USER = User,
        User_Client = UserClient,
        UserAccount2 = 454,
        // The user accounts with their foreign fields (group name, authorisations), as the user list reads them.
        USERACCOUNTFRN = UserAccount,
        UserAccounts = UserAccount,
        UserAssociations = 457,
        USERCLIENT = UserClient,
        UserClients = UserClient,
        UserDefault = 458,
        UserFiscalYears = UserFiscalYear,
        UserQuery = 460,
        Users_Ext = 461,
        Vat = VAT,
        VATChargeCode = 462,
        VATCode = VAT,
        VATCodes = VAT,
        VATGroupDetails = VATGroupDetail,
        VATGRPDTL_fi = VATGroupDetail,
        VatPeriod = VATPeriod,
        VATPERIOD = VATPeriod,
        VATPeriodGroups = VATPeriodGroup,
        VATPeriodList = VATPeriod,
        VATPeriods = VATPeriod,
        VATPosting = Transaction,
        VATRATE = VATRate,
        VatRate = VATRate,
        VATRates = VATRate,
        VATs = VAT,
        Version = 473,
        View_Client = Client,
        vw_Posting = Posting,
        vw_VATControl = 476,
        vwdwGet_Currency = Currency,
        vwdwGet_Depreciation = Depreciation,
        vwMFCI003 = Party,
        vwMFCI021 = Posting,
        vwMFCI138 = IsDefault,
        Zin_COA_Tree_View = COATreeView,
        ZIP = 483,
        /// <summary>
        /// The last member, equal to ZipCode (107). A member appended after it without an explicit
        /// value would take 108, COABalance's value, so every new member here needs its number
        /// written out.
        /// </summary>
        Zipcode = ZipCode,
    }
}

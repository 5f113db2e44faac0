/*
 * Maps named computed columns to T-SQL expressions. Each enum member carries a TzSQLQuery
 * attribute holding a scalar SQL fragment, mostly a correlated subquery, and optionally the
 * TzFieldParam values whose sources fill its '?' marks in the order they appear. The fragments
 * refer to the current row through bracketed [%Name%] tokens. Where no row matches, IsNull or
 * ISNULL supplies a default such as 0, -1, '' or a stored name. The last four members carry fixed
 * numbers and no query.
 */
namespace IxtaVik
{
    /// <summary>
    /// Only the first member is pinned to 0. The attributed members after it are numbered
    /// implicitly in declaration order, so inserting, removing or reordering one shifts the number
    /// of every later implicit member. This matters wherever the numeric value is stored or
    /// compared. The trailing members keep their explicit numbers regardless. If the implicit
    /// sequence ever reached 545, two names would share one value.
    /// </summary>
    public enum TzCriteriaFilter
    {
        /// <summary>
        /// The CASE maps bankAccountTypeID 1, 2 and 3 to #…# tokens. It has no ELSE, so any other
        /// ID makes the CASE NULL, and IsNull then returns the row's stored name instead.
        /// </summary>
        [TzSQLQuery("IsNull((CASE WHEN [%BankAccountType%].bankAccountTypeID = 1 THEN #531807# WHEN [%BankAccountType%].bankAccountTypeID = 2 THEN #531809# WHEN [%BankAccountType%].bankAccountTypeID = 3 THEN #531808# END), [%BankAccountType%].name)")]
        bankAccountTypeName = 0,
        /// <summary>
        /// Sums pending payment-run amounts for this bank account. Only Payment rows with
        /// paymentTransactionTypeFID 3 are counted, and their transaction must be neither confirmed
        /// nor deleted. Each amount is weighted by 5-2*personRoleFID, so role 2 gives +1 and role 3
        /// gives -1. For example, pending amounts of 200 with role 2 and 50 with role 3 give 150.
        /// The WHERE tests on BATran and BAPaymentRun drop rows that lack either joined row. When
        /// nothing matches, SUM is NULL and the outer IsNull turns it into 0.
        /// </summary>
        [TzSQLQuery(@"IsNull((SELECT SUM((5-2*personRoleFID)*amount)--(receivables - payables)
                            FROM Payment BAPayment
                            LEFT JOIN [Transaction] BATran on BATran.transactionID = BAPayment.paymentID
                            LEFT JOIN PaymentRun BAPaymentRun on BAPaymentRun.paymentRunID = BAPayment.paymentID
                            WHERE BAPayment.paymentTransactionTypeFID = 3 AND BATran.isConfirmed = 0  AND BATran.isDeleted = 0 
                            AND BAPaymentRun.bankAccountFID = [%BankAccount%].bankAccountID),0)", null)]
        bankAccount_PaymentRun,
        /// <summary>
        /// Reads the balance of the bank account's ledger account for the fiscal year passed in the
        /// single '?', then adds creditLine. The formula depends on accTypeFID. Types 1 and 4 take
        /// debit minus credit; types 2 and 3 take credit minus debit. Types 1 and 2 also add
        /// startingBalance, and type 2 folds in the resultCF columns. Example: type 1 with debit
        /// 1000, credit 300, starting 100 and creditLine 500 gives 1300. With no Balance row for
        /// that year, or any other accTypeFID, the subquery is NULL, and so is the whole sum,
        /// because nothing wraps it in IsNull.
        /// </summary>
        [TzSQLQuery("(SELECT CASE WHEN BAAccount.accTypeFID = 1 THEN [Balance].amountDebit - [Balance].amountCredit  + BAAccount.startingBalance " +
                    "WHEN BAAccount.accTypeFID = 2 THEN ([Balance].amountCredit + [Balance].resultCFCreditAmount) - ([Balance].amountDebit + [Balance].resultCFDebitAmount) + BAAccount.startingBalance " +
                    "WHEN BAAccount.accTypeFID = 3 THEN [Balance].amountCredit - [Balance].amountDebit " +
                    "WHEN BAAccount.accTypeFID = 4 THEN [Balance].amountDebit - [Balance].amountCredit " +
                    "END " +
                    "FROM [Balance] " +
                    "LEFT JOIN Account BAAccount ON [Balance].accountFID = BAAccount.accountID " +
                    "WHERE [Balance].accountFID = [%BankAccount%].accountFID AND [Balance].fiscalYearFID = ? )+ [%BankAccount%].creditLine", TzFieldParam.fiscalYearFID)]
        bankAccount_Disposable,
        /// <summary>
        /// Combines the bankAccount_Disposable formula with the bankAccount_PaymentRun sum, both
        /// copied inline, so a change to either formula has to be repeated here. Only the
        /// payment-run part is null-guarded, so a missing Balance row still makes the result NULL.
        /// Example: a disposable amount of 1300 plus 150 pending gives 1450. The single
        /// TzFieldParam matches the one '?', which sits in the Balance subquery.
        /// </summary>
        [TzSQLQuery(@"(SELECT CASE WHEN BAAccount.accTypeFID = 1 THEN [Balance].amountDebit - [Balance].amountCredit  + BAAccount.startingBalance 
                    WHEN BAAccount.accTypeFID = 2 THEN ([Balance].amountCredit + [Balance].resultCFCreditAmount) - ([Balance].amountDebit + [Balance].resultCFDebitAmount) + BAAccount.startingBalance
                    WHEN BAAccount.accTypeFID = 3 THEN [Balance].amountCredit - [Balance].amountDebit 
                    WHEN BAAccount.accTypeFID = 4 THEN [Balance].amountDebit - [Balance].amountCredit 
                    END 
                    FROM [Balance] 
                    LEFT JOIN Account BAAccount ON [Balance].accountFID = BAAccount.accountID
                    WHERE [Balance].accountFID = [%BankAccount%].accountFID AND [Balance].fiscalYearFID = ? ) + [%BankAccount%].creditLine +
                    IsNull((SELECT SUM((5-2*personRoleFID)*amount)--(receivables - payables)
                                        FROM Payment BAPayment
                                        LEFT JOIN [Transaction] BATran on BATran.transactionID = BAPayment.paymentID
                                        LEFT JOIN PaymentRun BAPaymentRun on BAPaymentRun.paymentRunID = BAPayment.paymentID
                                        WHERE BAPayment.paymentTransactionTypeFID = 3 AND BATran.isConfirmed = 0 AND BATran.isDeleted = 0 
                                        AND BAPaymentRun.bankAccountFID = [%BankAccount%].bankAccountID),0)", TzFieldParam.fiscalYearFID)]
        bankAccount_Available,
        /// <summary>
        /// Returns publicSettings from a BankAccount row whose bankConnectionSettingsFID equals
        /// this row's bankConnectionSettingsID. TOP 1 has no ORDER BY, so when several rows match,
        /// the database picks which one is returned. When none match, the result is ''.
        /// </summary>
        [TzSQLQuery("IsNull((SELECT TOP 1 publicSettings FROM [BankAccount] WHERE [BankAccount].bankConnectionSettingsFID = [%BankAccount%].bankConnectionSettingsID), '')")]
        bankConnectionPublicSettings,
        /// <summary>
        /// The CASE branches are tested in order, so an inactive account yields 0 before any
        /// pattern is checked. Otherwise the flag is 1 in three cases: the iban matches 'CH', two
        /// digits, then '04835'; the altIban matches 'CH', two digits, then '31000'; or the
        /// account's bank has code '4835'. Each [0-9] in the LIKE pattern matches exactly one
        /// digit.
        /// </summary>
        [TzSQLQuery(@"CAST( (CASE   WHEN [%BankAccount%].isInactive = 1 THEN 0 
			                        WHEN [%BankAccount%].iban LIKE 'CH[0-9][0-9]04835%'  THEN 1 
				                    WHEN [%BankAccount%].altIban LIKE 'CH[0-9][0-9]31000%' THEN 1 
				                    WHEN EXISTS(SELECT * FROM Bank AS WARN_BANK WHERE  WARN_BANK.bankID = [%BankAccount%].bankFID AND WARN_BANK.code = '4835' ) THEN 1
				                    ELSE 0 END) as bit)", null)]
        bankAccountHasWarning,
        /// <summary>
        /// Account type IDs 1 to 4 map to tokens. Any other ID falls back to the stored name
        /// through IsNull.
        /// </summary>
        [TzSQLQuery("IsNull((CASE WHEN [%AccountType%].accTypeID = 1 THEN #531800# WHEN [%AccountType%].accTypeID = 2 THEN #531801# WHEN [%AccountType%].accTypeID = 3 THEN #531802# WHEN [%AccountType%].accTypeID = 4 THEN #531803# END) , [%AccountType%].name)")]
        accountTypeName,
        /// <summary>
        /// Pay type IDs 1 through 10 each map to a token. An ID outside that range leaves the CASE
        /// NULL, which brings back the pay type's own name.
        /// </summary>
        [TzSQLQuery("IsNull((CASE WHEN [%PayType%].payTypeID = 1 THEN #532950# WHEN [%PayType%].payTypeID = 2 THEN #532951# WHEN [%PayType%].payTypeID = 3 THEN #532952# WHEN [%PayType%].payTypeID = 4 THEN #532953# WHEN [%PayType%].payTypeID = 5 THEN #532954# WHEN [%PayType%].payTypeID = 6 THEN #532955# WHEN [%PayType%].payTypeID = 7 THEN #532956# WHEN [%PayType%].payTypeID = 8 THEN #532957# WHEN [%PayType%].payTypeID = 9 THEN #532958# WHEN [%PayType%].payTypeID = 10 THEN #532959# END), [%PayType%].name)")]
        payTypeName,
        /// <summary>
        /// This uses the simple CASE form with an ELSE, unlike the sibling name lookups. A state of
        /// 0 or 1 takes its own token, and every other value, NULL included, takes the third token.
        /// </summary>
        [TzSQLQuery("IsNull((CASE [%Client%].xmlBackupState WHEN 0 THEN #3441# WHEN 1 THEN #3442# ELSE #3443# END),'')")]
        clientXMLBackupState,
        /// <summary>
        /// User group IDs 1 to 3 map to tokens. Other groups show their stored description.
        /// </summary>
        [TzSQLQuery("IsNull((CASE WHEN [%UserGroup%].userGroupID = 1 THEN #534200# WHEN [%UserGroup%].userGroupID = 2 THEN #534201# WHEN [%UserGroup%].userGroupID = 3 THEN #534202# END) , [%UserGroup%].description)")]
        userGroupDescription,
        /// <summary>
        /// Keys on the pay type's personRoleFID rather than its own ID. Roles 1 to 3 map to tokens,
        /// and any other role, or NULL, yields ''.
        /// </summary>
        [TzSQLQuery("IsNull((CASE WHEN [%PayType%].personRoleFID = 1 THEN #531804# WHEN [%PayType%].personRoleFID = 2 THEN #531806# WHEN [%PayType%].personRoleFID = 3 THEN #531805# END), '')")]
        payTypeUsedIn,
        /// <summary>
        /// Liquidity group type IDs 1 to 4 map to tokens, with the stored name as fallback.
        /// </summary>
        [TzSQLQuery("IsNull((CASE WHEN [%LiquidityGroupType%].liquidityGroupTypeID = 1 THEN #532900# WHEN [%LiquidityGroupType%].liquidityGroupTypeID = 2 THEN #532901# WHEN [%LiquidityGroupType%].liquidityGroupTypeID = 3 THEN #532902# WHEN [%LiquidityGroupType%].liquidityGroupTypeID = 4 THEN #532903# END) , [%LiquidityGroupType%].name)")]
        liquidityGroupTypeName,
        /// <summary>
        /// Uses the same four-way accTypeFID formula as bankAccount_Disposable, applied directly to
        /// the account row and without creditLine. As a scalar subquery it must find at most one
        /// Balance row per account and fiscal year; more than one raises an error in SQL Server. No
        /// row gives NULL.
        /// </summary>
        [TzSQLQuery("(SELECT CASE WHEN [%Account%].accTypeFID = 1 THEN [Balance].amountDebit - [Balance].amountCredit  + [%Account%].startingBalance WHEN [%Account%].accTypeFID = 2 THEN ([Balance].amountCredit + [Balance].resultCFCreditAmount) - ([Balance].amountDebit + [Balance].resultCFDebitAmount) + [%Account%].startingBalance WHEN [%Account%].accTypeFID = 3 THEN [Balance].amountCredit - [Balance].amountDebit WHEN [%Account%].accTypeFID = 4 THEN [Balance].amountDebit - [Balance].amountCredit END FROM [Balance] WHERE [Balance].accountFID = [%Account%].accountID AND [Balance].fiscalYearFID = ? )", TzFieldParam.fiscalYearFID)]
        accountBalance,
        /// <summary>
        /// Foreign-currency version of accountBalance. It reads the FC debit and credit columns and
        /// startingBalanceFC, with the same branch per accTypeFID.
        /// </summary>
        [TzSQLQuery("(SELECT CASE WHEN [%Account%].accTypeFID = 1 THEN [Balance].amountDebitFC - [Balance].amountCreditFC + [%Account%].startingBalanceFC WHEN [%Account%].accTypeFID = 2 THEN ([Balance].amountCreditFC + [Balance].resultCFCreditAmount)  - ([Balance].amountDebitFC + [Balance].resultCFDebitAmount) + [%Account%].startingBalanceFC WHEN [%Account%].accTypeFID = 3 THEN [Balance].amountCreditFC - [Balance].amountDebitFC WHEN [%Account%].accTypeFID = 4 THEN [Balance].amountDebitFC - [Balance].amountCreditFC END FROM [Balance] WHERE [Balance].accountFID = [%Account%].accountID AND [Balance].fiscalYearFID = ? )", TzFieldParam.fiscalYearFID)]
        accountBalanceFC,
        /// <summary>
        /// Returns the raw amountDebit for the account and the given fiscal year, or NULL when the
        /// year has no Balance row.
        /// </summary>
        [TzSQLQuery("(SELECT [Balance].amountDebit FROM [Balance] WHERE [Balance].accountFID = [%Account%].accountID AND [Balance].fiscalYearFID = ? )", TzFieldParam.fiscalYearFID)]
        accountDebitAmount,
        /// <summary>
        /// The flag is 1 as soon as any PayMethod references the account, whatever its personRole.
        /// </summary>
        [TzSQLQuery("CAST((CASE WHEN EXISTS(SELECT [PayMethod].accountFID FROM [PayMethod]  WHERE [PayMethod].accountFID = [%Account%].accountID) THEN 1 ELSE 0 END) AS bit)", null)]
        isPaymentAccount,
        /// <summary>
        /// Narrows isPaymentAccount to PayMethod rows whose personRole column is 2.
        /// isPayablesAccount below uses 3.
        /// </summary>
        [TzSQLQuery("CAST((CASE WHEN EXISTS(SELECT [PayMethod].accountFID FROM [PayMethod]  WHERE [PayMethod].accountFID = [%Account%].accountID AND [PayMethod].personRole = 2) THEN 1 ELSE 0 END) AS bit)", null)]
        isReceivablesAccount,
        [TzSQLQuery("CAST((CASE WHEN EXISTS(SELECT [PayMethod].accountFID FROM [PayMethod]  WHERE [PayMethod].accountFID = [%Account%].accountID AND [PayMethod].personRole = 3) THEN 1 ELSE 0 END) AS bit)", null)]
        isPayablesAccount,
        /// <summary>
        /// Returns the credit counterpart of accountDebitAmount, with the same NULL when no Balance
        /// row exists.
        /// </summary>
        [TzSQLQuery("(SELECT [Balance].amountCredit FROM [Balance] WHERE [Balance].accountFID = [%Account%].accountID AND [Balance].fiscalYearFID = ? )", TzFieldParam.fiscalYearFID)]
        accountCreditAmount,
        /// <summary>
        /// Looks up the type of the account linked to the tree item. The result is -1 when
        /// accountFID matches no Account row or the column is NULL, since ISNULL covers both cases.
        /// </summary>
        [TzSQLQuery("ISNULL((SELECT [Account].accTypeFID FROM [Account] WHERE [Account].accountID = [%CoaTreeView%].accountFID), -1)", null)]
        accTypeFID,
        [TzSQLQuery("ISNULL((SELECT [Account].currencyFID FROM [Account] WHERE [Account].accountID = [%CoaTreeView%].accountFID), -1)", null)]
        currencyFID,
        /// <summary>
        /// Only tree items of type 1 can be 1. Such an item is flagged when another tree item in
        /// the same COA with type 4 points at the same account. Every other type yields 0 without
        /// running the inner check.
        /// </summary>
        [TzSQLQuery("CAST((CASE WHEN [%COATreeView%].type = 1 THEN (CASE WHEN EXISTS(SELECT [CTV].coaTreeViewID FROM [COATreeView] [CTV] WHERE [CTV].accountFID = [%COATreeView%].accountFID AND [CTV].type = 4 AND [CTV].coaFID = [%COATreeView%].coaFID) THEN 1 ELSE 0 END) ELSE 0 END) AS bit)", null)]
        coaItemHasMirror,
        /// <summary>
        /// Counts the COATreeViewState rows for this tree item within the view given by the
        /// coaViewFID parameter. The WHERE test on [CTV] discards unmatched LEFT JOIN rows, so the
        /// join acts as an inner join. No state rows gives 0.
        /// </summary>
        [TzSQLQuery("(SELECT count(*) FROM [COATreeViewState] [CTVS] LEFT JOIN [COATreeView] [CTV] ON [CTVS].coaTreeViewFID = [CTV].coaTreeViewID WHERE [CTV].coaTreeViewID = [%COATreeView%].coaTreeViewID AND [CTVS].coaViewFID = ?)", TzFieldParam.coaViewFID)]
        countCoaTreeViewStatesByAccArea,
        /// <summary>
        /// Sums BudgetPeriod amounts for the tree item's account in the default budget of the
        /// fiscal year passed as '?'. If that year has no default budget, budgetFID = NULL matches
        /// nothing, and IsNull yields 0.
        /// </summary>
        [TzSQLQuery(@"IsNull((SELECT SUM([BP].amount) 
			 FROM BudgetPeriod [BP]
			 WHERE [BP].accountFID = [%COATreView%].accountFID AND [BP].budgetFID = (SELECT BFY.defBudgetFID FROM FiscalYear BFY WHERE BFY.fiscalYearID = ?)), 0)", TzFieldParam.fiscalYearFID)]
        coaTreeViewDefBudget,
        /// <summary>
        /// The view treated as the default is the first COAView of the tree item's COA when sorted
        /// by name, so renaming views can change which state is read. A missing view or a missing
        /// state row gives 0.
        /// </summary>
        [TzSQLQuery(@"IsNull((SELECT DefState.state
                    FROM CoaTreeViewState DefState 
                    WHERE DefState.coaTreeViewFID = [%COATreView%].coaTreeViewID
                     AND DefState.coaViewFID = (SELECT TOP 1 DefCoaView.coaViewID FROM COAView DefCoaView WHERE DefCoaView.coaFID = [%COATreView%].coaFID  ORDER BY DefCoaView.name)),0)", null)]
        coaTreeViewDefState,
        /// <summary>
        /// Returns the account area of the tree item's group node, or -1 when the group row is
        /// missing or has no area. parentAccAreaFID below does the same through parentID.
        /// </summary>
        [TzSQLQuery("ISNULL((SELECT [CTV].accAreaFID FROM [COATreeView] [CTV] WHERE [CTV].coaTreeViewID = [%CoaTreeView%].groupID), -1)", null)]
        groupAccAreaFID,
        [TzSQLQuery("ISNULL((SELECT [CTV].accAreaFID FROM [COATreeView] [CTV] WHERE [CTV].coaTreeViewID = [%CoaTreeView%].parentID), -1)", null)]
        parentAccAreaFID,
        /// <summary>
        /// A fiscal year is flagged when its dateFrom equals the client's earliest dateFrom. Two
        /// years sharing that start date would both get 1.
        /// </summary>
        [TzSQLQuery("CAST ((CASE WHEN [%FiscalYear%].dateFrom = (SELECT MIN([FY].dateFrom) FROM [FiscalYear] [FY] WHERE [FY].clientFID = [%FiscalYear%].clientFID) THEN 1 ELSE 0 END) AS bit)", null)]
        fyIsFirst,
        /// <summary>
        /// Reads the client's default bank account from IsDefault. The result is -1 when the client
        /// has no IsDefault row or the column is NULL. More than one IsDefault row per client would
        /// make this scalar subquery fail.
        /// </summary>
        [TzSQLQuery("ISNULL((SELECT [IsDef].defBankAccountFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%BankAccount%].clientFID), -1)", null)]
        defBankAccountFID,
        /// <summary>
        /// Casting a COUNT to bit turns every count of 1 or more into 1. A count of 2, for example
        /// from two IsDefault rows naming the same account, still reads as 1. The same pattern is
        /// behind every isDefault… flag in this enum.
        /// </summary>
        [TzSQLQuery("CAST((SELECT COUNT([IsDef].defBankAccountFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defBankAccountFID = [%BankAccount%].bankAccountID) AS bit)", null)]
        isDefaultBankAccount,
        /// <summary>
        /// Returns a count rather than a bit. It adds the Debtor rows and the Creditor rows of the
        /// same party that point at this pay method, so a method used by both roles yields 2 and an
        /// unused one yields 0.
        /// </summary>
        [TzSQLQuery(@"(Select COUNT(*) FROM [Debtor] [Deb] WHERE [Deb].payMethodFID = [%PayMethod%].payMethodID AND [Deb].partyFID = [%PayMethod%].partyFID) + (Select COUNT(*) FROM [Creditor] [Cre] WHERE [Cre].payMethodFID = [%PayMethod%].payMethodID AND [Cre].partyFID = [%PayMethod%].partyFID)", null)]
        isDefaultPayMethod,
        /// <summary>
        /// Follows the same pattern as defBankAccountFID: the client's IsDefault row supplies the
        /// ID, and a missing row or NULL column gives -1. defCurrencyFID, defLanguageFID and the
        /// pay-term defaults below work the same way.
        /// </summary>
        [TzSQLQuery("ISNULL((SELECT [IsDef].defCountryFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%Country%].clientFID), -1)", null)]
        defCountryFID,
        [TzSQLQuery("CAST((SELECT COUNT([IsDef].defCountryFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defCountryFID = [%Country%].countryID) AS bit)", null)]
        isDefaultCountry,
        [TzSQLQuery("ISNULL((SELECT [IsDef].defCurrencyFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%Currency%].clientFID), -1)", null)]
        defCurrencyFID,
        [TzSQLQuery("CAST((SELECT COUNT([IsDef].defCurrencyFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defCurrencyFID = [%Currency%].currencyID) as bit)", null)]
        isDefaultCurrency,
        /// <summary>
        /// Checks postings of only one account: the one TOP 1 returns, without ordering, among the
        /// accounts in this currency. When the currency has no account at all, the inner subquery
        /// is NULL, the comparison never holds, and the flag is 0. isUsedCurrencyInAccount below
        /// checks for any account at all.
        /// </summary>
        [TzSQLQuery("CAST((CASE WHEN EXISTS (SELECT [PST].accountFID FROM [Posting] [PST] WHERE [PST].accountFID = (SELECT TOP 1 [Acc].accountID FROM [Account] [Acc] WHERE [Acc].currencyFID = [%Currency%].currencyID)) THEN 1 ELSE 0 END) as bit)", null)]
        isUsedCurrency,
        [TzSQLQuery("CAST((CASE WHEN EXISTS (SELECT [Acc].accountID FROM [Account] [Acc] WHERE [Acc].currencyFID = [%Currency%].currencyID) THEN 1 ELSE 0 END) as bit)", null)]
        isUsedCurrencyInAccount,
        /// <summary>
        /// The flag is inverted. It is 0 only when the VAT code has no VATGroupDetail row in the
        /// vat period given by '?' and also appears in postings of non-deleted transactions. Every
        /// other combination gives 1: for example, a code with no postings, or one already grouped
        /// in that period. The WHERE filters on the LEFT JOINed tables make those joins act as
        /// inner joins.
        /// </summary>
        [TzSQLQuery(@"CAST((CASE WHEN NOT EXISTS(SELECT [VATGrp].vatFID FROM [VATGroupDetail] [VATGrp] 
						  LEFT JOIN [VatPeriodGroup] [VATGrpPrd] ON [VATGrpPrd].vatPeriodGroupID = [VATGrp].vatPeriodGroupFID 
						WHERE ([VATGrp].vatFID =[%VAT%].vatID AND [VATGrpPrd].vatPeriodFID = ?)) 
				  AND EXISTS((SELECT [VATPst].vatFID 
							FROM [Posting] [VATPst] 
							LEFT JOIN [Transaction] [VatTrn] ON [VATPst].transactionFID = [VatTrn].transactionID
							WHERE [VATPst].vatFID = [%VAT%].vatID AND [VatTrn].isDeleted = 0)) THEN 0 ELSE 1 END) as bit)", TzFieldParam.vatPeriodFID)]
        isUsedVAT,
        /// <summary>
        /// Takes the rate from the VATRate row whose VATPeriod has the latest dateFrom, or NULL
        /// when the code has no rate. The three members below run their own TOP 1 with the same
        /// ORDER BY. If two periods share a dateFrom, they could read different rows, so keep the
        /// orderings identical.
        /// </summary>
        [TzSQLQuery(@"(SELECT TOP 1 rate FROM [VATRate] [VATRate_rate] 
		               LEFT JOIN VATPeriod ON vatPeriodID = [VATRate_rate].vatPeriodFID
		               WHERE [VATRate_rate].vatFID = [%VAT%].vatID
		               ORDER BY dateFrom DESC)", null)]
        lastVATRate,
        [TzSQLQuery(@"(SELECT TOP 1 quote FROM [VATRate] [VATRate_quote] 
		               LEFT JOIN VATPeriod ON vatPeriodID = [VATRate_quote].vatPeriodFID
		               WHERE [VATRate_quote].vatFID = [%VAT%].vatID
		               ORDER BY dateFrom DESC)", null)]
        lastVATQuote,
        [TzSQLQuery(@"(SELECT TOP 1 accountFID FROM [VATRate] [VATRate_accountFID] 
		               LEFT JOIN VATPeriod ON vatPeriodID = [VATRate_accountFID].vatPeriodFID
		               WHERE [VATRate_accountFID].vatFID = [%VAT%].vatID
		               ORDER BY dateFrom DESC)", null)]
        lastVATaccountFID,
        [TzSQLQuery(@"(SELECT TOP 1 isInputTax FROM [VATRate] [VATRate_isInputTax] 
		               LEFT JOIN VATPeriod ON vatPeriodID = [VATRate_isInputTax].vatPeriodFID
		               WHERE [VATRate_isInputTax].vatFID = [%VAT%].vatID
		               ORDER BY dateFrom DESC)", null)]
        lastVATisInputTax,
        [TzSQLQuery("ISNULL((SELECT [IsDef].defLanguageFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%Language%].clientFID), -1)", null)]
        defLanguageFID,
        [TzSQLQuery("CAST((SELECT COUNT([IsDef].defLanguageFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defLanguageFID = [%Language%].languageID) as bit)", null)]
        isDefaultLanguage,
        [TzSQLQuery("ISNULL((SELECT [IsDef].defDebtorPaymentTermFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%PayTerm%].clientFID), -1)", null)]
        defDebtorPayTermFID,
        [TzSQLQuery("CAST((SELECT COUNT([IsDef].defDebtorPaymentTermFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defDebtorPaymentTermFID = [%PayTerm%].payTermID) as bit)", null)]
        isDebtorDefaultPayTerm,
        [TzSQLQuery("ISNULL((SELECT [IsDef].defCreditorPaymentTermFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = [%PayTerm%].clientFID), -1)", null)]
        defCreditorPayTermFID,
        [TzSQLQuery("CAST((SELECT COUNT([IsDef].defCreditorPaymentTermFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defCreditorPaymentTermFID = [%PayTerm%].payTermID) as bit)", null)]
        isCreditorDefaultPayTerm,
        /// <summary>
        /// Unlike the other isDefault flags, this one only looks at the IsDefault row of the client
        /// passed as '?'. A pay type that is a default for another client reads 0 here. The credit
        /// variant below behaves the same way.
        /// </summary>
        [TzSQLQuery("CAST((SELECT COUNT([IsDef].defDebitPaymentTypeFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defDebitPaymentTypeFID = [%PayType%].payTypeID AND [IsDef].clientFID = ?) as bit)", TzFieldParam.clientFID)]
        isDefaultDebitPaymentTypeFID,
        [TzSQLQuery("CAST((SELECT COUNT([IsDef].defCreditPaymentTypeFID) FROM [IsDefault] [IsDef] WHERE [IsDef].defCreditPaymentTypeFID = [%PayType%].payTypeID AND [IsDef].clientFID = ?) as bit)", TzFieldParam.clientFID)]
        isDefaultCreditPaymentTypeFID,
        /// <summary>
        /// Reads the bare payTypeId column of the outer row rather than a [%…%] token. IDs 1, 2, 3,
        /// 4 and 7 give 1; every other ID, including 5, 6 and anything above 7, gives 0.
        /// </summary>
        [TzSQLQuery(@"(CASE payTypeId WHEN 1 THEN 1
						  WHEN 2 THEN 1 
						  WHEN 3 THEN 1 
						  WHEN 4 THEN 1 
						  WHEN 7 THEN 1 
						  ELSE 0 END)", null)]
        isObsoletePaymentTypeFID,
        /// <summary>
        /// Reads the default document number range of the range's fiscal year. ISNULL returns -1
        /// both when the fiscal year row is missing and when its column is NULL.
        /// </summary>
        [TzSQLQuery("ISNULL((SELECT [FY].defDocumentNumberFID FROM [FiscalYear] [FY] WHERE [FY].fiscalYearID = [%NumRange%].fiscalYearFID), -1)", null)]
        defDocumentNumberFID,
        [TzSQLQuery("CAST((SELECT COUNT([FY].defDocumentNumberFID) FROM [FiscalYear] [FY] WHERE [FY].defDocumentNumberFID = [%NumRange%].numRangeID) as bit)", null)]
        isDefaultDocumentNumber,
        /// <summary>
        /// A range ends one below the next higher startNum in the same fiscal year. For example,
        /// ranges starting at 1, 1000 and 5000 stop at 999, 4999 and 2147483647; the last range
        /// gets the int maximum as its fallback. Ranges sharing a startNum both look past each
        /// other to the next distinct start.
        /// </summary>
        [TzSQLQuery("ISNULL((SELECT TOP 1 [NR].startNum - 1 FROM [NumRange] [NR] WHERE [NR].fiscalYearFID = [%NumRange%].fiscalYearFID AND [NR].startNum > [%NumRange%].startNum ORDER BY [NR].startNum), 2147483647)", null)]
        numRangeStopNum,
        [TzSQLQuery("CAST((SELECT COUNT([FY].defBudgetFID) FROM [FiscalYear] [FY] WHERE [FY].defBudgetFID = [%Budget%].budgetID) as bit)", null)]
        isDefaultBudget,
        /// <summary>
        /// A cost center is flagged when any CostCenterMethod names it as its master.
        /// </summary>
        [TzSQLQuery("CAST((CASE WHEN EXISTS (SELECT [CCM].costCenterMethodID FROM [CostCenterMethod] [CCM] WHERE [CCM].costCenterMasterFID = [%CostCenter%].costCenterID) THEN 1 ELSE 0 END) as bit)", null)]
        costCenterIsMethod,
        /// <summary>
        /// Only children with isProject = 0 make a cost center count as a parent. A center whose
        /// children are all projects reads 0.
        /// </summary>
        [TzSQLQuery("CAST((CASE WHEN EXISTS (SELECT [CC1].costCenterID FROM [CostCenter] [CC1] WHERE [CC1].parentFID = [%CostCenter%].costCenterID AND [CC1].isProject = 0) THEN 1 ELSE 0 END) as bit)", null)]
        costCenterIsParent,
        /// <summary>
        /// Uses isDebit as a 0/1 multiplier. A debit posting of 80 yields 80 here and 0 in
        /// recurrentCreditAmount; a credit posting yields the reverse.
        /// </summary>
        [TzSQLQuery("[%Posting%].amount*[%Posting%].isDebit", null)]
        recurrentDebitAmount,
        [TzSQLQuery("[%Posting%].amount*(1 - [%Posting%].isDebit)", null)]
        recurrentCreditAmount,
        /// <summary>
        /// Depends on the account passed as '?'. When the posting's own account is that account,
        /// the debit shows the full amount; seen from any other account, it shows only vatAmount.
        /// Example: amount 100, vatAmount 8 and isDebit 1 give 100 for the posting's own account
        /// and 8 otherwise, while creditAmount gives 0 in both cases.
        /// </summary>
        [TzSQLQuery("CASE WHEN [%Posting%].accountFID = ? THEN [%Posting%].amount*[%Posting%].isDebit ELSE [%Posting%].vatAmount*[%Posting%].isDebit END", TzFieldParam.accountFID)]
        debitAmount,
        [TzSQLQuery("CASE WHEN [%Posting%].accountFID = ? THEN [%Posting%].amount*(1 - [%Posting%].isDebit) ELSE [%Posting%].vatAmount*(1 - [%Posting%].isDebit) END", TzFieldParam.accountFID)]
        creditAmount,
        /// <summary>
        /// This is the fcAmount and vatFcAmount version of debitAmount, with the same account test.
        /// creditFcAmount below mirrors it for credit rows.
        /// </summary>
        [TzSQLQuery("CASE WHEN [%Posting%].accountFID = ? THEN [%Posting%].fcAmount*[%Posting%].isDebit ELSE  [%Posting%].vatFcAmount*[%Posting%].isDebit END", TzFieldParam.accountFID)]
        debitFcAmount,
        [TzSQLQuery("CASE WHEN [%Posting%].accountFID = ? THEN [%Posting%].fcAmount*(1 - [%Posting%].isDebit) ELSE  [%Posting%].vatFcAmount*(1 - [%Posting%].isDebit) END", TzFieldParam.accountFID)]
        creditFcAmount,
        /// <summary>
        /// Credit rows yield 0. For debit rows, a vatPercent of exactly 100 returns the amount
        /// alone; any other percent adds vatAmount. Example: amount 100 with vatAmount 8 at 8
        /// percent gives 108, while a 100 percent row with amount 100 gives 100.
        /// </summary>
        [TzSQLQuery("(SELECT CASE WHEN [%Posting%].isDebit = 1 THEN (SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].amount ELSE [%Posting%].amount + [%Posting%].vatAmount END) ELSE 0 END)", null)]
        debitGrossAmount,
        [TzSQLQuery("(SELECT CASE WHEN [%Posting%].isDebit = 0 THEN (SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].amount ELSE [%Posting%].amount + [%Posting%].vatAmount END) ELSE 0 END)", null)]
        creditGrossAmount,
        [TzSQLQuery("(SELECT CASE WHEN [%Posting%].isDebit = 1 THEN (SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].fcAmount ELSE [%Posting%].fcAmount + [%Posting%].vatFcAmount END) ELSE 0 END)", null)]
        debitGrossFcAmount,
        [TzSQLQuery("(SELECT CASE WHEN [%Posting%].isDebit = 0 THEN (SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].fcAmount ELSE [%Posting%].fcAmount + [%Posting%].vatFcAmount END) ELSE 0 END)", null)]
        creditGrossFcAmount,
        /// <summary>
        /// grossAmount applies the same vatPercent rule as debitGrossAmount, but without the
        /// debit/credit split, so both sides return the gross figure. grossFcAmount below does the
        /// same in foreign currency.
        /// </summary>
        [TzSQLQuery("(SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].amount ELSE [%Posting%].amount + [%Posting%].vatAmount END)", null)]
        grossAmount,
        [TzSQLQuery("(SELECT CASE WHEN [%Posting%].vatPercent = 100 THEN [%Posting%].fcAmount ELSE [%Posting%].fcAmount + [%Posting%].vatFcAmount END)", null)]
        grossFcAmount,
        /// <summary>
        /// Unlike the gross members, this adds VAT only when isInclusive = 1. Example: a debit row
        /// with amount 100, vatAmount 8 and 8 percent shows 108 when inclusive and 100 when not. It
        /// names the [Posting] table literally instead of a token, so the outer query must expose a
        /// table or alias called Posting. The three members below follow the same structure.
        /// </summary>
        [TzSQLQuery(@"(CASE WHEN [Posting].isDebit = 1
	                  THEN (CASE WHEN [Posting].vatPercent = 100 
				                 THEN [Posting].amount 
				                 ELSE  (CASE WHEN [Posting].isInclusive = 1
						                THEN [Posting].amount + [Posting].vatAmount
						                ELSE [Posting].amount END) 
				                 END) 
	                  ELSE 0 END)", null)]
        debitDisplayAmount,
        [TzSQLQuery(@"(CASE WHEN [Posting].isDebit = 0
	                  THEN (CASE WHEN [Posting].vatPercent = 100 
				                 THEN [Posting].amount 
				                 ELSE  (CASE WHEN [Posting].isInclusive = 1
						                THEN [Posting].amount + [Posting].vatAmount
						                ELSE [Posting].amount END) 
				                 END) 
	                  ELSE 0 END)", null)]
        creditDisplayAmount,
        [TzSQLQuery(@"(CASE WHEN [Posting].isDebit = 1
	                  THEN (CASE WHEN [Posting].vatPercent = 100 
				                 THEN [Posting].fcAmount 
				                 ELSE  (CASE WHEN [Posting].isInclusive = 1
						                THEN [Posting].fcAmount + [Posting].vatFcAmount
						                ELSE [Posting].fcAmount END) 
				                 END) 
	                  ELSE 0 END)", null)]
        debitDisplayFcAmount,
        [TzSQLQuery(@"(CASE WHEN [Posting].isDebit = 0
	                  THEN (CASE WHEN [Posting].vatPercent = 100 
				                 THEN [Posting].fcAmount 
				                 ELSE  (CASE WHEN [Posting].isInclusive = 1
						                THEN [Posting].fcAmount + [Posting].vatFcAmount
						                ELSE [Posting].fcAmount END) 
				                 END) 
	                  ELSE 0 END)", null)]
        creditDisplayFcAmount,
        /// <summary>
        /// Three '?' marks are filled in order by transactionType, userFID and fiscalYearFID. No
        /// outer row is referenced, so every row gets the same value. The result is NULL when that
        /// user has no transaction of the type in the year.
        /// </summary>
        [TzSQLQuery("(SELECT MAX([LastTrn].modifyDate) FROM [Transaction] [LastTrn] WHERE [LastTrn].transactionTypeFID = ? AND [LastTrn].userFID = ? AND [LastTrn].fiscalYearFID = ?)", TzFieldParam.transactionType, TzFieldParam.userFID, TzFieldParam.fiscalYearFID)]
        lastTransbyType,
        [TzSQLQuery("CAST((CASE WHEN EXISTS(SELECT Deb.debtorID FROM [Debtor] Deb WHERE Deb.partyFID = [%Party%].partyID) THEN 1 ELSE 0 END) as bit)", null)]
        partyIsHaveDebtor,
        /// <summary>
        /// CAST to nvarchar with no length uses SQL Server's default of 30 characters, which is
        /// enough for any integer partyNum.
        /// </summary>
        [TzSQLQuery("CAST([%Party%].partyNum as nvarchar)", null)]
        partyNumString,
        [TzSQLQuery("CAST((CASE WHEN EXISTS(SELECT Cre.creditorID FROM [Creditor] Cre WHERE Cre.partyFID = [%Party%].partyID) THEN 1 ELSE 0 END) as bit)", null)]
        partyIsHaveCreditor,
        /// <summary>
        /// Only persons with personRoleFID 1 count here. partyIsHaveDebtor and partyIsHaveCreditor
        /// test the Debtor and Creditor tables instead.
        /// </summary>
        [TzSQLQuery("CAST((CASE WHEN EXISTS(SELECT Per.personID FROM [Person] Per WHERE Per.partyFID = [%Party%].partyID AND Per.personRoleFID = 1) THEN 1 ELSE 0 END) as bit)", null)]
        partyIsHavePerson,
        /// <summary>
        /// Returns 1 when the party has a pay method that meets two conditions. First, it belongs
        /// to an active debtor (personRole 2, payTypeFID other than 6) or an active creditor
        /// (personRole 3). Second, its bank has code '4835' or its accountNum matches either CH
        /// pattern. The role tests sit in the LEFT JOIN ON clauses, so a method with the other role
        /// simply gets NULL debtor or creditor columns and fails the isInactiv = 0 test. Example: a
        /// creditor method on an active creditor with a matching accountNum yields 1.
        /// </summary>
        [TzSQLQuery(@"CAST( (CASE WHEN EXISTS(SELECT * FROM PayMethod AS WARN_PM 
						    LEFT JOIN Bank  WARN_BANK_PM ON WARN_BANK_PM.bankID = WARN_PM.bankFID
							LEFT JOIN Debtor  WARN_DEBTOR  ON WARN_DEBTOR.partyFID = WARN_PM.partyFID AND WARN_PM.personRole = 2 AND WARN_PM.payTypeFID != 6
							LEFT JOIN Creditor  WARN_CREDITOR ON WARN_CREDITOR.partyFID = WARN_PM.partyFID AND WARN_PM.personRole = 3
							WHERE WARN_PM.partyFID = [%Party%].partyID AND ( WARN_DEBTOR.isInactiv = 0 OR  WARN_CREDITOR.isInactiv = 0 ) 
								  AND (WARN_BANK_PM.code = '4835' OR  
								  WARN_PM.accountNum LIKE 'CH[0-9][0-9]04835%' OR WARN_PM.accountNum LIKE 'CH[0-9][0-9]31000%')) THEN 1
				ELSE 0 END) as bit)", null)]
        partyHasWarning,
        /// <summary>
        /// Counts persons with role 2 on the debtor's party and casts the count to bit.
        /// creditorIsHavePerson below uses role 3.
        /// </summary>
        [TzSQLQuery("CAST((SELECT COUNT(*) FROM [Person] [Per] WHERE [Per].partyFID = [%Debtor%].partyFID AND [Per].personRoleFID = 2) AS bit)", null)]
        debtorIsHavePerson,
        [TzSQLQuery("CAST((SELECT COUNT(*) FROM [Person] [Per] WHERE [Per].partyFID = [%Creditor%].partyFID AND [Per].personRoleFID = 3) AS bit)", null)]
        creditorIsHavePerson,
        /// <summary>
        /// These three flags start from the person's partyFID and check whether a Party, Debtor or
        /// Creditor row exists for it, each by a COUNT cast to bit.
        /// </summary>
        [TzSQLQuery("CAST((SELECT COUNT(*) FROM [Party] [CParty] WHERE [CParty].partyID = [%Person%].partyFID) AS bit)", null)]
        personIsHaveParty,
        [TzSQLQuery("CAST((SELECT COUNT(*) FROM [Debtor] [CDebtor] WHERE [CDebtor].partyFID = [%Person%].partyFID) AS bit)", null)]
        personIsHaveDebtor,
        [TzSQLQuery("CAST((SELECT COUNT(*) FROM [Creditor] [CCreditor] WHERE [CCreditor].partyFID = [%Person%].partyFID) AS bit)", null)]
        personIsHaveCreditor,
        /// <summary>
        /// Each person field reads the role 1 person of the party. No such person gives NULL. Two
        /// role 1 persons on one party would make this scalar subquery, and every sibling below,
        /// fail.
        /// </summary>
        [TzSQLQuery("(SELECT [Per].[title] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personTitle,
        [TzSQLQuery("(SELECT [Per].[firstName] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personFirstName,
        [TzSQLQuery("(SELECT [Per].[middleName] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personMiddleName,
        [TzSQLQuery("(SELECT [Per].[lastName] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personLastName,
        [TzSQLQuery("(SELECT [Per].[titleSuffix] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personTitleSuffix,
        [TzSQLQuery("(SELECT [Per].[jobTitle] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personJobTitle,
        [TzSQLQuery("(SELECT [Per].[telephone] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personTelephone,
        [TzSQLQuery("(SELECT [Per].[mobile] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personMobile,
        [TzSQLQuery("(SELECT [Per].[email] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personEmail,
        [TzSQLQuery("(SELECT [Per].[salutation] FROM [Person] [Per] WHERE [Per].partyFID = [%Party%].partyID AND [Per].personRoleFID = 1)", null)]
        personSalutation,
        /// <summary>
        /// Returns a plain integer 1 or 0 rather than a bit. The value is 1 when the debtor's party
        /// has an invoice with personRoleFID 2. isUsed_Creditor below checks role 3.
        /// </summary>
        [TzSQLQuery("CASE WHEN EXISTS(SELECT [Inv].invoiceID FROM [Invoice] [Inv] WHERE [Inv].partyFID =  [%Debtor%].partyFID AND [Inv].personRoleFID =  2) THEN 1 ELSE 0 END", null)]
        isUsed_Debtor,
        [TzSQLQuery("CASE WHEN EXISTS(SELECT [Inv].invoiceID FROM [Invoice] [Inv]WHERE [Inv].partyFID = [%Creditor%].partyFID AND [Inv].personRoleFID =  3) THEN 1 ELSE 0 END", null)]
        isUsed_Creditor,
        /// <summary>
        /// Sums InvoiceBalance debit minus credit over every fiscal year of the client that starts
        /// no later than the year passed as '?', then combines the sum with totalAmount. With s =
        /// (3-personRoleFID)*2-1, which is 1 for role 2 and -1 for role 3, the expression reduces
        /// to s*sum + total. Example: role 2, total 500 and sum -200 give 300; role 3, total 500
        /// and sum 200 also give 300. An unknown fiscal year matches no rows, so the result is the
        /// full total.
        /// </summary>
        [TzSQLQuery(@"(IsNull((SELECT SUM(debitAmount - creditAmount) 
	                            FROM [InvoiceBalance] [InvBal]
	                            WHERE [InvBal].invoiceFID = [%Invoice%].invoiceID AND 
		                             [InvBal].fiscalYearFID IN (SELECT fiscalYearID 
								FROM FiscalYear 
								WHERE clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ? ))),0) - 
						                            ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1) ", TzFieldParam.fiscalYearFID)]
        invoice_ConfirmedBalance,
        /// <summary>
        /// Uses the same formula with the FC balance columns and totalAmountFC.
        /// </summary>
        [TzSQLQuery(@"(IsNull((SELECT SUM(debitAmountFC - creditAmountFC) 
	                            FROM [InvoiceBalance] [InvBal]
	                            WHERE [InvBal].invoiceFID = [%Invoice%].invoiceID AND 
		                             [InvBal].fiscalYearFID IN (SELECT fiscalYearID 
								FROM FiscalYear 
								WHERE clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ? ))),0) - 
						                            ([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1) ", TzFieldParam.fiscalYearFID)]
        invoice_ConfirmedBalanceFC,
        /// <summary>
        /// Also adds the not-yet-confirmed debit and credit columns into the sum before the sign
        /// rule is applied. The FC variant follows below.
        /// </summary>
        [TzSQLQuery(@"(IsNull((SELECT SUM(notConfirmedDebitAmount - notConfirmedCreditAmount + debitAmount - creditAmount) 
	                            FROM [InvoiceBalance] [InvBal]
	                            WHERE [InvBal].invoiceFID = [%Invoice%].invoiceID AND 
		                             [InvBal].fiscalYearFID IN (SELECT fiscalYearID 
								FROM FiscalYear 
								WHERE  clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ? ))),0) - 
						                            ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1) ", TzFieldParam.fiscalYearFID)]
        invoice_NotConfirmedBalance,
        [TzSQLQuery(@"(IsNull((SELECT SUM(notConfirmedDebitAmountFC - notConfirmedCreditAmountFC + debitAmountFC - creditAmountFC) 
	                            FROM [InvoiceBalance] [InvBal]
	                            WHERE [InvBal].invoiceFID = [%Invoice%].invoiceID AND 
		                             [InvBal].fiscalYearFID IN (SELECT fiscalYearID 
								FROM FiscalYear 
								WHERE clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ? ))),0) - 
						                            ([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1) ", TzFieldParam.fiscalYearFID)]
        invoice_NotConfirmedBalanceFC,
        /// <summary>
        /// Works from Posting rows instead of InvoiceBalance. The invoice's own postings are
        /// skipped because transactionFID equals invoiceFID for them, and postingTypeFID 4, 5, 7
        /// and 8 contribute 0. Each remaining posting counts as +amount when debit and -amount when
        /// credit, but only if its transaction is confirmed, not deleted, and dated on or before
        /// discountDate. Example: a role 2 invoice of 500 with one qualifying credit of 200 gives
        /// (-200+500)*1 = 300.
        /// </summary>
        [TzSQLQuery(@"IsNull(((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 AND [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1)), 0)", TzFieldParam.discountDate)]
        invoice_CustomBalance,
        /// <summary>
        /// This FC version has no outer IsNull. A NULL totalAmountFC or personRoleFID therefore
        /// yields NULL here rather than 0.
        /// </summary>
        [TzSQLQuery("((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].fcAmount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM  [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 " +
                    " AND [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))", TzFieldParam.discountDate)]
        invoice_CustomBalanceFC,
        /// <summary>
        /// Identical to invoice_CustomBalance except that postingTypeFID 1 is also excluded from
        /// the sum.
        /// </summary>
        [TzSQLQuery(@"IsNull(((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 1  THEN 0 WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 AND [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1)), 0)", TzFieldParam.discountDate)]
        invoice_CustomBalance_no_valuation,
        /// <summary>
        /// Restricts the qualifying transactions to docDate between periodFrom and periodUntil,
        /// inclusive at both ends. The two '?' marks take those parameters in that order.
        /// </summary>
        [TzSQLQuery(@"IsNull(((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 AND [Tran].docDate >= ? AND [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1)), 0)", TzFieldParam.periodFrom, TzFieldParam.periodUntil)]
        invoice_PeriodBalance,
        [TzSQLQuery(@"IsNull(((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].fcAmount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 AND [Tran].docDate >= ? AND [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1)), 0)", TzFieldParam.periodFrom, TzFieldParam.periodUntil)]
        invoice_PeriodBalanceFC,
        /// <summary>
        /// The period balance again excludes postingTypeFID 1, in the same way
        /// invoice_CustomBalance_no_valuation does.
        /// </summary>
        [TzSQLQuery(@"IsNull(((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 1  THEN 0 WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 AND [Tran].docDate >= ? AND [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1)), 0)", TzFieldParam.periodFrom, TzFieldParam.periodUntil)]
        invoice_PeriodBalance_no_valuation,
        /// <summary>
        /// Sums only postingTypeFID 4 and 5, signed per debit or credit, from confirmed non-deleted
        /// transactions of the fiscal year passed as '?', then multiplies by s. The invoice total
        /// is not subtracted. Example: a role 2 invoice with a credit posting of 20 gives -20.
        /// </summary>
        [TzSQLQuery(@"IsNull(((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN [Post].amount*  ([Post].isDebit * 2 -1) WHEN 5  THEN [Post].amount*  ([Post].isDebit * 2 -1) ELSE 0 END) " +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 AND [Tran].fiscalYearFID = ?) " +
                    "),0) ) * ((3-[%Invoice%].personRoleFID)*2 - 1)), 0)", TzFieldParam.fiscalYearFID)]
        invoice_NotPaidAmount,
        /// <summary>
        /// Drops the isConfirmed requirement, so unconfirmed transactions also count. It leaves out
        /// postings of the transaction passed as currentPaymentId. The '?' marks take
        /// currentPaymentId first and discountDate second, matching the parameter list.
        /// </summary>
        [TzSQLQuery(@"((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND [Post].transactionFID != ? AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID " +
                    " AND [Tran].isDeleted = 0 AND  [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))", TzFieldParam.currentPaymentId, TzFieldParam.discountDate)]
        invoice_CustomNotConfirmedBalance,
        [TzSQLQuery(@"((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].fcAmount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND [Post].transactionFID != ? AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID " +
                    " AND [Tran].isDeleted = 0  AND [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))", TzFieldParam.currentPaymentId, TzFieldParam.discountDate)]
        invoice_CustomNotConfirmedBalanceFC,
        /// <summary>
        /// Same as invoice_CustomNotConfirmedBalance but without skipping a current payment.
        /// Confirmed and unconfirmed non-deleted transactions up to discountDate all count.
        /// </summary>
        [TzSQLQuery(@"((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID" +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID " +
                    " AND [Tran].isDeleted = 0 AND [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))", TzFieldParam.discountDate)]
        invoice_valuationBalance,
        [TzSQLQuery(@"((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].fcAmount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID" +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID " +
                    " AND [Tran].isDeleted = 0 AND [Tran].docDate <= ?) " +
                    "),0) - ([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1))", TzFieldParam.discountDate)]
        invoice_valuationBalanceFC,
        /// <summary>
        /// The fiscal years summed depend on the invoice date. An invoice dated no later than the
        /// end of year Y (the '?' year) sums the client's years starting no later than Y. An
        /// invoice dated after Y's end sums the years starting after Y. The clientFID test sits
        /// only inside the first parenthesised branch. All four '?' marks take the same
        /// fiscalYearFID.
        /// </summary>
        [TzSQLQuery(@"(IsNull((SELECT SUM(debitAmount - creditAmount) 
	                            FROM [InvoiceBalance] [InvBal]
	                            WHERE [InvBal].invoiceFID = [%Invoice%].invoiceID AND 
		                             [InvBal].fiscalYearFID IN (SELECT fiscalYearID 
								FROM FiscalYear 
								WHERE (clientFID = [%Invoice%].clientFID AND  dateFrom <= (SELECT dateFrom 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ?) AND 
							                     [%Invoice%].invoiceDate <= (SELECT dateUntil 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ?)) OR
							                     (dateFrom > (SELECT dateFrom 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ?) AND 
							                     [%Invoice%].invoiceDate > (SELECT dateUntil 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ?)))),0) - 
						                            ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1) ", TzFieldParam.fiscalYearFID, TzFieldParam.fiscalYearFID, TzFieldParam.fiscalYearFID, TzFieldParam.fiscalYearFID)]
        invoice_AccruedBalance,
        /// <summary>
        /// This FC version reads Invoice.invoiceID directly rather than a token, so it needs an
        /// outer table or alias named Invoice. Neither of its branches filters by clientFID.
        /// </summary>
        [TzSQLQuery(@"(IsNull((SELECT SUM(debitAmountFC - creditAmountFC) 
	                            FROM [InvoiceBalance] [InvBal]
	                            WHERE [InvBal].invoiceFID = Invoice.invoiceID AND 
		                             [InvBal].fiscalYearFID IN (SELECT fiscalYearID 
		                              FROM FiscalYear 
									  WHERE (dateFrom <= (SELECT dateFrom 
															 FROM FiscalYear 
															 WHERE fiscalYearID = ?) AND 
					                     [%Invoice%].invoiceDate <= (SELECT dateUntil 
															 FROM FiscalYear 
															 WHERE fiscalYearID = ?)) OR
					                     (dateFrom > (SELECT dateFrom 
															 FROM FiscalYear 
															 WHERE fiscalYearID = ?) AND 
					                     [%Invoice%].invoiceDate > (SELECT dateUntil 
															 FROM FiscalYear 
															 WHERE fiscalYearID = ?)))),0) - 
						                            ([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1) ", TzFieldParam.fiscalYearFID, TzFieldParam.fiscalYearFID, TzFieldParam.fiscalYearFID, TzFieldParam.fiscalYearFID)]
        invoice_AccruedBalanceFC,
        /// <summary>
        /// Sums only payments that are confirmed, not deleted, and dated on or before both
        /// discountDate and the invoice date. It then applies s without subtracting the total.
        /// Example: a role 3 invoice with a debit of 50 gives 50*-1 = -50.
        /// </summary>
        [TzSQLQuery(@"IsNull(((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].amount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND EXISTS(SELECT [Tran].isConfirmed" +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 AND [Tran].docDate <= ? AND [Tran].docDate <= [%Invoice%].invoiceDate) " +
                    "),0)) * ((3-[%Invoice%].personRoleFID)*2 - 1)), 0)", TzFieldParam.discountDate)]
        invoice_PrepayedBalance,
        [TzSQLQuery(@"((IsNull((SELECT SUM(CASE [Post].postingTypeFID WHEN 4  THEN 0 WHEN 5  THEN 0 WHEN 7  THEN 0 WHEN 8  THEN 0 ELSE [Post].fcAmount*  ([Post].isDebit * 2 -1) END)" +
                    "FROM [Posting] [Post] WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID " +
                    " AND EXISTS(SELECT [Tran].isConfirmed " +
                    " FROM [Transaction] [Tran] WHERE [Tran].transactionID = [Post].transactionFID " +
                    " AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 " +
                    " AND [Tran].docDate <= ? AND [Tran].docDate <= [%Invoice%].invoiceDate) " +
                    "),0)) * ((3-[%Invoice%].personRoleFID)*2 - 1))", TzFieldParam.discountDate)]
        invoice_PrepayedBalanceFC,
        /// <summary>
        /// Recomputes the invoice_ConfirmedBalance and invoice_ConfirmedBalanceFC expressions
        /// inline. The flag is 0 only when both are exactly 0. A base balance of 0 with an FC
        /// balance of 0.05 still reads 1. Both '?' marks take fiscalYearFID.
        /// </summary>
        [TzSQLQuery(@"CAST ((CASE WHEN(IsNull((SELECT SUM(debitAmount - creditAmount) 
	                            FROM [InvoiceBalance] [InvBal]
	                            WHERE [InvBal].invoiceFID = [%Invoice%].invoiceID AND 
		                             [InvBal].fiscalYearFID IN (SELECT fiscalYearID 
								FROM FiscalYear 
								WHERE clientFID = [%Invoice%].clientFID AND  dateFrom <= (SELECT dateFrom 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ? ))),0) - 
						                            ([%Invoice%].totalAmount) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1) = 0
                                   AND (IsNull((SELECT SUM(debitAmountFC - creditAmountFC) 
	                            FROM [InvoiceBalance] [InvBal]
	                            WHERE [InvBal].invoiceFID = [%Invoice%].invoiceID AND 
		                             [InvBal].fiscalYearFID IN (SELECT fiscalYearID 
								FROM FiscalYear 
								WHERE clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
													 FROM FiscalYear 
													 WHERE fiscalYearID = ? ))),0) - 
						                            ([%Invoice%].totalAmountFC) * -((3-[%Invoice%].personRoleFID)*2 - 1)) * ((3-[%Invoice%].personRoleFID)*2 - 1) = 0
                                THEN 0 ELSE 1 END) AS bit)", TzFieldParam.fiscalYearFID, TzFieldParam.fiscalYearFID)]
        invoice_isOpen,
        /// <summary>
        /// Sums amount plus vatAmount, signed per debit or credit, over postingTypeFID 5 postings
        /// from confirmed non-deleted transactions in the client's fiscal years up to '?'. The
        /// result is multiplied by s, with 0 when nothing matches. The WHERE tests on [Tran] make
        /// the LEFT JOIN act as an inner join.
        /// </summary>
        [TzSQLQuery(@"IsNull(((  SELECT SUM( ([Post].amount + [Post].vatAmount) *  ([Post].isDebit * 2 -1) )
                                 FROM [Posting] [Post] 
                                 LEFT JOIN [Transaction] [Tran] ON [Tran].transactionID = [Post].transactionFID
                                 WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID AND [Post].postingTypeFID = 5
                                                   AND [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 AND 
                                                   [Tran].fiscalYearFID IN  (SELECT fiscalYearID 
											                                     FROM FiscalYear 
											                                      WHERE clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
																		                          FROM FiscalYear 
																		                          WHERE fiscalYearID = ? ))) * ((3-[%Invoice%].personRoleFID)*2 - 1)), 0)", TzFieldParam.fiscalYearFID)]
        invoice_DiscountAmount,
        /// <summary>
        /// Identical to invoice_DiscountAmount except that it sums postingTypeFID 4.
        /// </summary>
        [TzSQLQuery(@"IsNull(((  SELECT SUM( ([Post].amount + [Post].vatAmount) *  ([Post].isDebit * 2 -1) )
                                 FROM [Posting] [Post] 
                                 LEFT JOIN [Transaction] [Tran] ON [Tran].transactionID = [Post].transactionFID
                                 WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID != [Post].invoiceFID AND [Post].postingTypeFID = 4
                                                   AND [Tran].transactionID = [Post].transactionFID AND [Tran].isConfirmed = 1 AND [Tran].isDeleted = 0 AND 
                                                   [Tran].fiscalYearFID IN  (SELECT fiscalYearID 
											                                     FROM FiscalYear 
											                                      WHERE clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
																		                          FROM FiscalYear 
																		                          WHERE fiscalYearID = ? ))) * ((3-[%Invoice%].personRoleFID)*2 - 1)), 0)", TzFieldParam.fiscalYearFID)]
        invoice_WriteOffAmount,
        /// <summary>
        /// The level is the highest reminderLevel among the invoice's ReminderDetail rows, or the
        /// invoice's stored level when there are none. It is capped by the smallest
        /// maxReminderLevel of the party's debtors unless that cap is 0. Example: details reaching
        /// 4 with a cap of 3 give 3, and a cap of 0 leaves 4. Without detail rows the cap is NULL,
        /// the != test is unknown, and the stored level is returned. A negative totalAmount always
        /// gives 0.
        /// </summary>
        [TzSQLQuery(@" (SELECT CASE
               WHEN [%Invoice%].totalAmount < 0 THEN 0 
			   WHEN [InvRemLevel].maxReminderLevel != 0 AND [InvRemLevel].remLevel > [InvRemLevel].maxReminderLevel THEN [InvRemLevel].maxReminderLevel 
			   ELSE [InvRemLevel].remLevel END
		FROM
				(SELECT IsNull(MAX([RemDet].reminderLevel),[%Invoice%].reminderLevel) as remLevel, MIN([DebReminder].maxReminderLevel) as maxReminderLevel  
	             FROM [ReminderDetail] [RemDet] 
	             LEFT JOIN [Reminder] [Rem] ON RemDet.reminderFID = [Rem].reminderID 
				 LEFT JOIN [Debtor] [DebReminder] ON [DebReminder].partyFID = [%Invoice%].partyFID
	             WHERE	[RemDet].invoiceFID = [%Invoice%].invoiceID )AS [InvRemLevel]) ", null)]
        invoice_ReminderLevel,
        /// <summary>
        /// Counts reminder details that were due, adds the invoice's stored reminderLevel, and
        /// applies the same cap and negative-total rule as invoice_ReminderLevel. A detail is due
        /// when its ReminderFee days, counted from the latest lower-level reminder's valueDate (or
        /// from dueDate if there is none), fall no later than the end of this reminder's valueDate
        /// day, which is 1439 minutes after its start. Example: dueDate D with 10 fee days is due
        /// for a reminder valued at D+10. Without a matching ReminderFee row, DATEADD gives NULL
        /// and the detail is not counted.
        /// </summary>
        [TzSQLQuery(@"(SELECT CASE
                        WHEN [%Invoice%].totalAmount < 0 THEN 0 
						WHEN [InvRemLevel].maxReminderLevel != 0 AND [InvRemLevel].remLevel > [InvRemLevel].maxReminderLevel THEN [InvRemLevel].maxReminderLevel 
						ELSE [InvRemLevel].remLevel END
					  FROM
					    (SELECT COUNT(*) + [%Invoice%].reminderLevel as remLevel,MIN([DebReminder].maxReminderLevel) as maxReminderLevel  
	                    FROM [ReminderDetail] [RemDet] 
	                    LEFT JOIN [Reminder] [Rem] ON RemDet.reminderFID = [Rem].reminderID 
						LEFT JOIN [Debtor] [DebReminder] ON [DebReminder].partyFID = [%Invoice%].partyFID
	                    LEFT JOIN [ReminderFee] [RemFee] ON [RemFee].dayOrder = [Rem].reminderLevel AND [RemFee].clientFID = [Invoice].clientFID		
	                    WHERE	[RemDet].invoiceFID = [%Invoice%].invoiceID AND 
			                DATEADD(d,[RemFee].days,IsNull((
                                    SELECT Max(R.valueDate) 
		                            FROM ReminderDetail RD 
		                            LEFT JOIN Reminder R ON R.reminderID = RD.reminderFID
		                            WHERE R.reminderLevel < [Rem].reminderLevel AND RD.invoiceFID = [RemDet].invoiceFID ), [%Invoice%].dueDate))
                                    <= DATEADD(minute, 60 * 24 - 1,[Rem].valueDate )) AS [InvRemLevel])", null)]
        invoice_ReminderLevel_calculated,
        /// <summary>
        /// The value is 0 when noReminders is 1, and 1 otherwise, including when noReminders is
        /// NULL.
        /// </summary>
        [TzSQLQuery("CASE WHEN [%Invoice%].noReminders = 1 THEN CAST(0 AS bit) ELSE CAST(1 AS bit) END", null)]
        invoice_reminder,
        /// <summary>
        /// Returns the discount of the PayTermDetail row with the smallest withinDays that is still
        /// at least the day count from invoiceDate to '?'. Example: with terms of 10 days at 2 and
        /// 30 days at 0, day 5 selects 2 and day 12 selects 0. Past every term, the result is 0.
        /// Two detail rows with the same withinDays would make the outer scalar subquery fail.
        /// </summary>
        [TzSQLQuery("IsNull((SELECT [PTD1].discount FROM [PayTermDetail] [PTD1] WHERE [PTD1].payTermFID = [%Invoice%].payTermFID AND [PTD1].withinDays = (  SELECT Min([PayDet1].withinDays)  FROM [PayTermDetail] [PayDet1] WHERE [PayDet1].payTermFID = [%Invoice%].payTermFID  AND DateDiff(d, [%Invoice%].invoiceDate, ?) <= [PayDet1].withinDays )),0)", TzFieldParam.discountDate)]
        invoice_DiscountPrecent,
        /// <summary>
        /// Follows the invoice's pay method to its bank account and then to that account's ledger
        /// account. A missing link at any step gives -1.
        /// </summary>
        [TzSQLQuery("IsNull((SELECT [BA].accountFID FROM [BankAccount] [BA] WHERE [BA].bankAccountID = (SELECT [PM].bankAccountFID FROM [PayMethod] [PM] WHERE [PM].payMethodID = [%Invoice%].payMethodFID)), -1)", null)]
        invoice_PaymentAccount,
        /// <summary>
        /// Takes the docDate of the InvoiceBalance transaction with the highest docNum among the
        /// client's fiscal years up to '?'. The result is NULL when there is none.
        /// </summary>
        [TzSQLQuery(@"(SELECT TOP 1  T.docDate 
					 FROM InvoiceBalance InvBal 
					 LEFT JOIN [Transaction] T ON T.transactionID = InvBal.transactionFID 
					 WHERE InvBal.invoiceFID = [%Invoice%].invoiceID 
						AND InvBal.fiscalYearFID IN (SELECT fiscalYearID 
												  FROM FiscalYear 
												  WHERE clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
																		 FROM FiscalYear 
																		 WHERE fiscalYearID = ? ))
					 ORDER BY docNum DESC )"
            , TzFieldParam.fiscalYearFID)]
        invoice_inPaymentDate,
        /// <summary>
        /// Returns the latest docDate, up to discountDate, of non-deleted transactions other than
        /// the invoice itself that post against the invoice. With none, the far-future literal is
        /// returned instead of NULL.
        /// </summary>
        [TzSQLQuery(@"IsNull((SELECT MAX(PaymentTransaction.docDate) 
		   FROM Posting PaymentPosting
		   LEFT JOIN [Transaction] PaymentTransaction ON PaymentPosting.transactionFID = PaymentTransaction.transactionID
		   WHERE PaymentTransaction.isDeleted = 0 AND PaymentPosting.invoiceFID = [%Invoice%].invoiceID  AND PaymentTransaction.docDate <= ? AND PaymentPosting.invoiceFID != PaymentPosting.transactionFID),'99991231')", TzFieldParam.discountDate)]
        invoice_inPaymentCustomDate,
        /// <summary>
        /// Same query as invoice_inPaymentCustomDate, but it returns NULL when nothing matches.
        /// </summary>
        [TzSQLQuery(@"(SELECT MAX(PaymentTransaction.docDate) 
		   FROM Posting PaymentPosting
		   LEFT JOIN [Transaction] PaymentTransaction ON PaymentPosting.transactionFID = PaymentTransaction.transactionID
		   WHERE PaymentTransaction.isDeleted = 0 AND  PaymentPosting.invoiceFID = [%Invoice%].invoiceID  AND PaymentTransaction.docDate <= ? AND PaymentPosting.invoiceFID != PaymentPosting.transactionFID)", TzFieldParam.discountDate)]
        invoice_inPaymentCustomDateNull,
        /// <summary>
        /// Bounded by periodUntil instead of discountDate, with 0 as the fallback.
        /// </summary>
        [TzSQLQuery(@"IsNull((SELECT MAX(PaymentTransaction.docDate) 
		   FROM Posting PaymentPosting
		   LEFT JOIN [Transaction] PaymentTransaction ON PaymentPosting.transactionFID = PaymentTransaction.transactionID
		   WHERE PaymentTransaction.isDeleted = 0 AND  PaymentPosting.invoiceFID = [%Invoice%].invoiceID  AND PaymentTransaction.docDate <= ? AND PaymentPosting.invoiceFID != PaymentPosting.transactionFID),0)", TzFieldParam.periodUntil)]
        invoice_inPaymentPeriodCustomDate,
        /// <summary>
        /// Returns the latest docDate of non-deleted transactions reached through InvoiceBalance,
        /// over all fiscal years, or 0.
        /// </summary>
        [TzSQLQuery(@"IsNull((SELECT MAX ( T.docDate )
					 FROM InvoiceBalance InvBal 
					 LEFT JOIN [Transaction] T ON T.transactionID = InvBal.transactionFID
					 WHERE InvBal.invoiceFID = [%Invoice%].invoiceID  AND T.isDeleted = 0), 0)", null)]
        invoice_MaxPaymentDate,
        /// <summary>
        /// Returns the ID of the most recent transaction of type 4 posting against the invoice,
        /// excluding deleted ones and the invoice itself. Its fiscalYearFID is compared with '?'
        /// using &lt;=.
        /// </summary>
        [TzSQLQuery(@"SELECT TOP  1 PaymentTransaction.transactionID 
		   FROM Posting PaymentPosting
		   LEFT JOIN [Transaction] PaymentTransaction ON PaymentPosting.transactionFID = PaymentTransaction.transactionID
		   WHERE PaymentTransaction.isDeleted = 0 AND  PaymentPosting.invoiceFID = [%Invoice%].invoiceID  AND PaymentTransaction.fiscalYearFID <= ? AND PaymentPosting.invoiceFID != PaymentPosting.transactionFID AND PaymentTransaction.transactionTypeFID = 4 
           ORDER BY docDate DESC", TzFieldParam.fiscalYearFID)]
        invoice_inPaymentID,
        /// <summary>
        /// Returns the highest docNum among non-deleted InvoiceBalance transactions in the client's
        /// fiscal years up to '?', or 0. invoice_inPaymentRunNum below uses the same text.
        /// </summary>
        [TzSQLQuery(@"IsNull((SELECT TOP 1  T.docNum 
					 FROM InvoiceBalance InvBal 
					 LEFT JOIN [Transaction] T ON T.transactionID = InvBal.transactionFID 
					 WHERE InvBal.invoiceFID = [%Invoice%].invoiceID  AND T.isDeleted = 0
						AND InvBal.fiscalYearFID IN (SELECT fiscalYearID 
												  FROM FiscalYear 
												  WHERE clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
																		 FROM FiscalYear 
																		 WHERE fiscalYearID = ? ))
					 ORDER BY T.docNum DESC), 0)", TzFieldParam.fiscalYearFID)]
        invoice_inPaymentNum,
        [TzSQLQuery(@"IsNull((SELECT TOP 1  T.docNum 
					 FROM InvoiceBalance InvBal 
					 LEFT JOIN [Transaction] T ON T.transactionID = InvBal.transactionFID 
					 WHERE InvBal.invoiceFID = [%Invoice%].invoiceID AND T.isDeleted = 0
						AND InvBal.fiscalYearFID IN (SELECT fiscalYearID 
												  FROM FiscalYear 
												  WHERE clientFID = [%Invoice%].clientFID AND dateFrom <= (SELECT dateFrom 
																		 FROM FiscalYear 
																		 WHERE fiscalYearID = ? ))
					 ORDER BY T.docNum DESC), 0)", TzFieldParam.fiscalYearFID)]
        invoice_inPaymentRunNum,
        /// <summary>
        /// Returns the shortest withinDays of the invoice's pay term, or NULL without detail rows.
        /// invoice_MaxWithinDays returns the longest, or 0.
        /// </summary>
        [TzSQLQuery(@"(SELECT MIN([PTD].withinDays) FROM [PayTermDetail] [PTD] WHERE [PTD].payTermFID = [%Invoice%].payTermFID)", null)]
        invoice_WithinDays,
        [TzSQLQuery(@"IsNull((SELECT MAX([PTD].withinDays) FROM [PayTermDetail] [PTD] WHERE [PTD].payTermFID = [%Invoice%].payTermFID),0)", null)]
        invoice_MaxWithinDays,
        /// <summary>
        /// The flag is 1 when any non-deleted transaction other than the invoice itself posts
        /// against it. The _NoValuation variant below also requires transactionTypeFID 4.
        /// </summary>
        [TzSQLQuery(@"CAST((SELECT (CASE WHEN EXISTS (SELECT [Post].postingID FROM [Posting] [Post] LEFT JOIN [Transaction] ON transactionID = transactionFID WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID !=  [Post].invoiceFID AND [Transaction].isDeleted = 0) THEN 1 ELSE 0 END )) as bit)", null)]
        invoice_IsUsedInPayments,
        [TzSQLQuery(@"CAST((SELECT (CASE WHEN EXISTS (SELECT [Post].postingID FROM [Posting] [Post] LEFT JOIN [Transaction] ON transactionID = transactionFID WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID !=  [Post].invoiceFID AND [Transaction].isDeleted = 0 AND [Transaction].transactionTypeFID = 4 ) THEN 1 ELSE 0 END )) as bit)", null)]
        invoice_IsUsedInPayments_NoValuation,
        /// <summary>
        /// Returns an integer 1 or 0 rather than a bit. It requires a posting whose transaction is
        /// a Payment with paymentTransactionTypeFID 3, which is the same type
        /// bankAccount_PaymentRun sums, and is not deleted.
        /// </summary>
        [TzSQLQuery(@"(SELECT (CASE WHEN EXISTS 
                                (SELECT [Post].postingID 
			                    FROM [Posting] [Post]
			                    INNER JOIN [Payment]	[Paym] ON [Paym].paymentID = [Post].[transactionFID] AND [Paym].[paymentTransactionTypeFID]=3
                                INNER JOIN [Transaction] [Trn] ON [Trn].transactionID = [Post].[transactionFID] 
			                    WHERE [Post].invoiceFID = [%Invoice%].invoiceID AND [Post].transactionFID !=  [Post].invoiceFID AND [Trn].IsDeleted = 0) 
                            THEN 1 
                            ELSE 0 END ))", null)]
        invoice_IsUsedInPaymentRun,
        /// <summary>
        /// Reads the invoice's own postings, where transactionFID equals invoiceFID, skipping
        /// vatFID -1. For personRoleFID 2 it takes the posting with the lowest vatPercent; for
        /// every other role, the highest. It falls back to the invoice's vatFID. The four members
        /// below pick the same way and return other columns, with -1 or 0 as fallback. Ties on
        /// vatPercent could make them read different rows.
        /// </summary>
        [TzSQLQuery(@"IsNull((CASE [%Invoice%].personRoleFID
				 WHEN 2 THEN
					  (SELECT TOP 1 vatFID 
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent ASC) 
			      ELSE
			       (SELECT TOP 1 vatFID 
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent DESC) 
			      END), [%Invoice%].vatFID)", null)]
        invoice_postingsVat_FID,
        [TzSQLQuery(@"IsNull((CASE [%Invoice%].personRoleFID
				 WHEN 2 THEN
					  (SELECT TOP 1 vatPercent
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent ASC) 
			      ELSE
			       (SELECT TOP 1 vatPercent 
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent DESC) 
			      END), -1)", null)]
        invoice_postingsVat_vatPercent,
        [TzSQLQuery(@"IsNull((CASE [%Invoice%].personRoleFID
				 WHEN 2 THEN
					  (SELECT TOP 1 vatQuote
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent ASC) 
			      ELSE
			       (SELECT TOP 1 vatQuote 
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent DESC) 
			      END), -1)", null)]
        invoice_postingsVat_vatQuote,
        [TzSQLQuery(@"IsNull((CASE [%Invoice%].personRoleFID
				 WHEN 2 THEN
					  (SELECT TOP 1 vatAmount
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent ASC) 
			      ELSE
			       (SELECT TOP 1 vatAmount 
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent DESC) 
			      END), 0)", null)]
        invoice_postingsVat_vatAmount,
        [TzSQLQuery(@"IsNull((CASE [%Invoice%].personRoleFID
				 WHEN 2 THEN
					  (SELECT TOP 1 vatFcAmount
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent ASC) 
			      ELSE
			       (SELECT TOP 1 vatFcAmount 
					   FROM Posting VATPosting
					   WHERE VATPosting.invoiceFID = [%Invoice%].invoiceID AND VATPosting.invoiceFID = VATPosting.transactionFID AND VATPosting.vatFID != -1
					   ORDER BY vatPercent DESC) 
			      END), 0)", null)]
        invoice_postingsVat_vatFcAmount,
        /// <summary>
        /// The value is 1 when any RecurrentPosting references the invoice.
        /// </summary>
        [TzSQLQuery(@"(CASE WHEN EXISTS (SELECT recurrentPostingID FROM RecurrentPosting WHERE RecurrentPosting.invoiceFID = [%Invoice%].invoiceID) THEN 1 ELSE 0 END)", null)]
        invoice_hasAccrual,
        /// <summary>
        /// The value is 1 when a non-deleted transaction other than the invoice posts against it
        /// with fcAmount 0 and a nonzero amount.
        /// </summary>
        [TzSQLQuery(@"(CASE WHEN EXISTS (SELECT postingID FROM Posting P LEFT JOIN [Transaction] T ON P.transactionFID = T.transactionID WHERE P.invoiceFID = [%Invoice%].invoiceID AND P.transactionFID != [%Invoice%].invoiceID AND T.isDeleted = 0 AND P.fcAmount = 0 AND P.amount != 0) THEN 1 ELSE 0 END)", null)]
        invoice_hasValuation,
        /// <summary>
        /// Returns the latest docDate among other transactions posting against the invoice, or 0.
        /// Deleted transactions are not excluded here.
        /// </summary>
        [TzSQLQuery(@"IsNull((SELECT TOP 1 docDate 
                    FROM Posting Linked_Posting
                    LEFT JOIN [Transaction] Linked_Transaction ON Linked_Posting.transactionFID = Linked_Transaction.transactionID
                    WHERE [%Invoice%].invoiceID = Linked_Posting.invoiceFID AND  Linked_Transaction.transactionID != [%Invoice%].invoiceID
                    ORDER BY Linked_Transaction.docDate DESC), 0)", null)]
        invoice_MaxLinkedPosting,
        /// <summary>
        /// Compares RecurrentPosting.invoiceFID with the posting's transactionFID, so it only hits
        /// postings made by an invoice transaction.
        /// </summary>
        [TzSQLQuery(@"CAST((CASE WHEN (EXISTS(SELECT recurrentPostingID FROM RecurrentPosting WHERE RecurrentPosting.invoiceFID = [%Posting%].transactionFID)) THEN 1 ELSE 0 END) as bit)", null)]
        posting_hasAccrual,
        /// <summary>
        /// SELECT TOP 1 1 yields 1 when a link exists, and IsNull turns the empty result into 0.
        /// posting_isOrigin tests the other end of the link.
        /// </summary>
        [TzSQLQuery(@" IsNull((SELECT TOP 1 1 FROM TransactionLink TL  WHERE TL.linkedTransactionFID = [%Posting%].transactionFID), 0) ", null)]
        posting_isLinked,
        [TzSQLQuery(@" IsNull((SELECT TOP 1 1 FROM TransactionLink TL  WHERE TL.originTransactionFID = [%Posting%].transactionFID), 0) ", null)]
        posting_isOrigin,
        /// <summary>
        /// Returns the docDate of an origin transaction linked to this posting's transaction, or 0.
        /// With several links, TOP 1 has no ORDER BY, so which one is read is left to the database.
        /// </summary>
        [TzSQLQuery(@" IsNull((SELECT TOP 1 docDate 
                               FROM TransactionLink TL  
                               LEFT JOIN [Transaction] OrTran ON OrTran.transactionID = TL.originTransactionFID
                               WHERE TL.linkedTransactionFID = [%Posting%].transactionFID), 0) ", null)]
        posting_orginDate,
        /// <summary>
        /// Returns the Payment type of the posting's transaction, or -1 when that transaction is
        /// not a Payment.
        /// </summary>
        [TzSQLQuery(@" IsNull((SELECT TOP 1 paymentTransactionTypeFID 
                               FROM Payment PayTrn 
                               WHERE PayTrn.paymentID = [%Posting%].transactionFID), -1) ", null)]
        posting_paymentTransactionTypeFID,
        /// <summary>
        /// Returns the latest reminderDate among reminders listing this invoice, or NULL.
        /// </summary>
        [TzSQLQuery(@"(SELECT MAX([Rem].reminderDate) FROM [Reminder] [Rem] WHERE [Rem].reminderID IN (SELECT [RemDet].reminderFID FROM [ReminderDetail] [RemDet] WHERE [RemDet].invoiceFID = [%Invoice%].invoiceID))", null)]
        invoice_LastReminderDate,
        /// <summary>
        /// Counts distinct invoices among the payment's postings, converting the IDs to varchar(36)
        /// first. Postings whose invoiceFID is the all-zero GUID are left out.
        /// </summary>
        [TzSQLQuery(@"(SELECT COUNT( DISTINCT CONVERT(varchar(36), [Post].invoiceFID)) FROM [Posting] [Post] WHERE NOT([Post].invoiceFID = '00000000-0000-0000-0000-000000000000') AND [Post].transactionFID = [%Payment%].paymentID)"
            , null)]
        payment_InvoiceCount,
        /// <summary>
        /// Looks at the detail row whose PaymentOrder was created last. State 4 gives 0, any other
        /// state gives 1, and a run with no detail gives 0.
        /// </summary>
        [TzSQLQuery(@" IsNull((SELECT TOP 1 (CASE WHEN POD.[state] = 4 THEN 0 ELSE 1 END)
          FROM PaymentOrderDetail POD
          LEFT JOIN PaymentOrder PODOrder ON POD.paymentOrderFID = PODOrder.paymentOrderID
          WHERE POD.paymentRunFID = [%PaymentRun%].paymentRunID ORDER BY PODOrder.creationDate DESC), 0)", null)]
        paymentRun_isAccepted,
        /// <summary>
        /// Returns the state of the most recently created order detail. With no detail, the
        /// fallback is -2 when the run's isSent flag is 1 and -1 otherwise.
        /// </summary>
        [TzSQLQuery(@" IsNull((SELECT TOP 1 POD.[state] 
          FROM PaymentOrderDetail POD
          LEFT JOIN PaymentOrder PODOrder ON POD.paymentOrderFID = PODOrder.paymentOrderID
          WHERE POD.paymentRunFID = [%PaymentRun%].paymentRunID ORDER BY PODOrder.creationDate DESC), (CASE WHEN [%PaymentRun%].isSent = 1 THEN -2 ELSE -1 END))", null)]
        paymentRun_latestState,
        /// <summary>
        /// If the latest detail's state is anything but -1, the result is 1; otherwise the run's
        /// own isSent is used, and it is also the fallback when no detail exists.
        /// </summary>
        [TzSQLQuery(@"CAST( IsNull((SELECT TOP 1 (CASE WHEN POD.[state]  ! = -1  THEN 1 ELSE [%PaymentRun%].isSent END) 
          FROM PaymentOrderDetail POD
          LEFT JOIN PaymentOrder PODOrder ON POD.paymentOrderFID = PODOrder.paymentOrderID
          WHERE POD.paymentRunFID = [%PaymentRun%].paymentRunID ORDER BY PODOrder.creationDate DESC), [%PaymentRun%].isSent) AS BIT)", null)]
        paymentRun_latestisSent,
        /// <summary>
        /// Returns the latest detail's sendDate, or the run's sentDate when there is no detail.
        /// latestBankMessage falls back to ''.
        /// </summary>
        [TzSQLQuery(@" IsNull((SELECT TOP 1  POD.sendDate
          FROM PaymentOrderDetail POD
          LEFT JOIN PaymentOrder PODOrder ON POD.paymentOrderFID = PODOrder.paymentOrderID
          WHERE POD.paymentRunFID = [%PaymentRun%].paymentRunID ORDER BY PODOrder.creationDate DESC), [%PaymentRun%].sentDate)", null)]
        paymentRun_latestSentDate,
        [TzSQLQuery(@" IsNull((SELECT TOP 1 POD.bankMessage 
          FROM PaymentOrderDetail POD
          LEFT JOIN PaymentOrder PODOrder ON POD.paymentOrderFID = PODOrder.paymentOrderID
          WHERE POD.paymentRunFID = [%PaymentRun%].paymentRunID ORDER BY PODOrder.creationDate DESC), '')", null)]
        paymentRun_latestBankMessage,
        /// <summary>
        /// Counts distinct invoices across the postings of every payment run in the order,
        /// excluding the all-zero GUID.
        /// </summary>
        [TzSQLQuery(@"SELECT  COUNT(DISTINCT invoiceFID) FROM [Posting] [Post] WHERE [Post].invoiceFID != '00000000-0000-0000-0000-000000000000' AND [Post].transactionFID IN (SELECT paymentRunFID FROM [PaymentOrderDetail] [Pod] WHERE [Pod].paymentOrderFID = [%PaymentOrder%].paymentOrderID)", null)]
        paymentOrder_InvoiceCount,
        /// <summary>
        /// Sums the amounts of the order's payments. NULL is returned when the order has none.
        /// </summary>
        [TzSQLQuery(@"SELECT SUM([PorPayment].amount) FROM [Payment] [PorPayment] WHERE [PorPayment].paymentID IN (SELECT paymentRunFID FROM [PaymentOrderDetail] [Pod] WHERE [Pod].paymentOrderFID = [%PaymentOrder%].paymentOrderID)", null)]
        paymentOrder_totalAmount
        ,
        /// <summary>
        /// An order counts as pending when its own state is not 4 and at least one of its details
        /// has an unconfirmed transaction and a state other than 4.
        /// </summary>
        [TzSQLQuery(@"(CASE 
                        WHEN
                            ([%PaymentOrder%].[state] != 4 AND(SELECT COUNT(*)
                            FROM PaymentOrderDetail POD
                            LEFT JOIN[Transaction] PODT ON  PODT.transactionID = POD.paymentRunFID
                            WHERE POD.paymentOrderFID = [%PaymentOrder%].paymentOrderID AND PODT.isConfirmed = 0 AND POD.[state] != 4) > 0) 
                        THEN 1
                        ELSE 0 END)", null)]
        paymentOrder_isPending,
        /// <summary>
        /// Takes the salutation of the reminder party's role 2 person. If it is blank after RTRIM,
        /// the role 1 person's salutation is used instead. A NULL salutation makes the = '' test
        /// unknown, so the NULL itself is returned.
        /// </summary>
        [TzSQLQuery(@"(SELECT TOP 1 (CASE WHEN RTRIM([Rem_Per].salutation) = '' THEN (SELECT [Per].salutation FROM [Person] [Per] WHERE [Per].partyFID = [%Reminder%].partyFID AND [Per].personRoleFID = 1) ELSE [Rem_Per].salutation END) FROM [Person] [Rem_Per] WHERE [Rem_Per].partyFID = [%Reminder%].partyFID AND [Rem_Per].personRoleFID = 2)", null)]
        reminderSalutation,
        /// <summary>
        /// Returns the cost center code of the posting right after this one, at postingIndex+1 in
        /// the same transaction, when that posting has postingTypeFID 8. Otherwise the result is
        /// ''. It names the Posting table literally.
        /// </summary>
        [TzSQLQuery(@"IsNull((SELECT CostCenter.code 
			FROM Posting CCP
			LEFT JOIN CostCenter ON costCenterID = CCP.costCenterFID
			WHERE CCP.transactionFID = Posting.transactionFID AND CCP.postingTypeFID = 8 AND  CCP.postingIndex = Posting.postingIndex+1), '')", null)]
        posting_FollowingCostCenter,
        /// <summary>
        /// The [%Posting%] token appears both as the FROM table and as the outer row. The flag is 1
        /// when any posting of the same transaction has a costCenterFID other than -1.
        /// </summary>
        [TzSQLQuery(@"CAST(CASE
                        WHEN EXISTS(SELECT 1 FROM  [%Posting%] P_CC WHERE P_CC.transactionFID =  [%Posting%].transactionFID AND P_CC.costCenterFID != -1) 
                        THEN 1
                        ELSE 0 END as BIT)", null)]
        posting_isCcTransaction,
        /// <summary>
        /// The value is 1 when the posting's transaction appears in a PaymentOrderDetail as a
        /// payment run or in a BankLink.
        /// </summary>
        [TzSQLQuery(@"(CASE 
                      WHEN 
                          EXISTS(SELECT paymentOrderDetailID FROM PaymentOrderDetail  WHERE PaymentOrderDetail.paymentRunFID = [%Posting%].transactionFID) 
                          OR
	                      EXISTS(SELECT bankLinkID FROM BankLink WHERE BankLink.transactionFID = [%Posting%].transactionFID) 
	                    THEN 1
                        ELSE 0 END)", null)]
        posting_bankLinked,
        /// <summary>
        /// Counts the ReminderFee rows of the client owning the reminder's currency. The flag is 1
        /// when reminderLevel exceeds that count. Example: 3 fee rows give 1 for level 4 and 0 for
        /// level 3.
        /// </summary>
        [TzSQLQuery(@"(CASE WHEN
		(SELECT COUNT(*)
		 FROM [ReminderFee] [RemMaxRemFee]
		 LEFT JOIN [Currency] [RemMaxCurr] ON [RemMaxCurr].currencyID = [%Reminder%].currencyFID
		 WHERE [RemMaxRemFee].clientFID = [RemMaxCurr].clientFID) < reminderLevel 
         THEN 1
         ELSE 0 END)", null)]
        reminder_isMaxReminder
        ,
        /// <summary>
        /// Can return several rows, so it only fits where a multi-row subquery is allowed, such as
        /// IN. The '?' marks take type, then accAreaFID.
        /// </summary>
        [TzSQLQuery("(SELECT [CTV].coaTreeViewID FROM [CoaTreeView] [CTV] WHERE [CTV].type = ? AND [CTV].accAreaFID = ?)"
         , TzFieldParam.type, TzFieldParam.accAreaFID)]
        ctvIDs_byTypeAndAccAreaID,
        /// <summary>
        /// Lists the accounts of type 1 tree items in the given area within the client's master
        /// COA. The '?' marks take accAreaFID, then clientFID.
        /// </summary>
        [TzSQLQuery("(SELECT [CTV].accountFID FROM [CoaTreeView] [CTV] WHERE [CTV].type = 1 AND [CTV].accAreaFID = ? AND [CTV].coaFID = (SELECT [CTV_COA].coaID FROM [COA] [CTV_COA] WHERE [CTV_COA].isMaster = 1 AND [CTV_COA].clientFID = ?))"
         , TzFieldParam.accAreaFID, TzFieldParam.clientFID)]
        accountIDs_byAccAreaIDandClientID,
        [TzSQLQuery("(SELECT [UC].clientFID FROM [UserClient] [UC] WHERE [UC].userFID = ?)", TzFieldParam.userFID)]
        clientIDs_byUserFID,
        [TzSQLQuery("(SELECT [UA].userID FROM [UserAccount] [UA] WHERE [UA].userGroupFID = ?)"
         , TzFieldParam.userGroupFID)]
        userIDs_byUserGroupFID,
        /// <summary>
        /// Returns every user sharing the given user's licenseName, including that user.
        /// </summary>
        [TzSQLQuery("(SELECT [UA].userID FROM [UserAccount] [UA] WHERE [UA].licenseName = (SELECT [UA1].licenseName FROM [UserAccount] [UA1] WHERE [UA1].userID =?))"
         , TzFieldParam.userFID)]
        userIDs_withSameLicense,
        [TzSQLQuery("(SELECT [IsDef].defCurrencyFID FROM [IsDefault] [IsDef] WHERE [IsDef].clientFID = ?)"
         , TzFieldParam.clientFID)]
        defCurrencyID_byClientID,
        /// <summary>
        /// Returns stopNum minus startNum, so a group covering 100 to 199 reports 99.
        /// </summary>
        [TzSQLQuery("[%LocTreeItem%].stopNum - [%LocTreeItem%].startNum", null)]
        locGroupSize,
        /// <summary>
        /// Returns the user's latest login over all clients. Without one, it falls back to the
        /// literal for the minimum SQL Server datetime.
        /// </summary>
        [TzSQLQuery("ISNULL((SELECT MAX([UC].loginTime) FROM [UserClient] [UC] WHERE [UC].userFID = [%UserAccount%].userID), '17530101')", null)]
        userLastLogin,
        /// <summary>
        /// A NULL passKey makes LEN NULL, so the test is unknown and the flag reads 1.
        /// </summary>
        [TzSQLQuery("CAST((CASE WHEN LEN([%Client%].passKey) = 0 THEN 0 ELSE 1 END) AS bit)", null)]
        isClientPasswordProtected,
        /// <summary>
        /// Reads the flag from the current user's UserClient row for this client, or 0 when the row
        /// is missing. The \n\t escapes only add whitespace. The sibling flags below follow the
        /// same pattern.
        /// </summary>
        [TzSQLQuery("IsNull((SELECT TOP 1  UC.useObbenixScan\n\t\t\t\t\t FROM UserClient UC\n\t\t\t\t\t WHERE UC.clientFID = [%Client%].clientID AND UC.userFID = ?), 0)"
         , TzFieldParam.userFID)]
        userClient_useObbenixScan,
        [TzSQLQuery("IsNull((SELECT TOP 1  UC.useObbenixArchive\n\t\t\t\t\t FROM UserClient UC\n\t\t\t\t\t WHERE UC.clientFID = [%Client%].clientID AND UC.userFID = ?), 0)"
         , TzFieldParam.userFID)]
        userClient_useObbenixArchive,
        [TzSQLQuery("IsNull((SELECT TOP 1  UC.useDMS\n\t\t\t\t\t FROM UserClient UC\n\t\t\t\t\t WHERE UC.clientFID = [%Client%].clientID AND UC.userFID = ?), 0)"
         , TzFieldParam.userFID)]
        userClient_useDMS,
        /// <summary>
        /// The value is 1 when the client has a nonzero dmsProvider or the user's scan or e-invoice
        /// flag is 1. Both '?' marks take userFID.
        /// </summary>
        [TzSQLQuery(@"CASE 
		                WHEN 
                            [%Client%].dmsProvider != 0 OR
                            IsNull((SELECT TOP 1  UC.useObbenixScan
					                 FROM UserClient UC
					                 WHERE UC.clientFID = [%Client%].clientID AND UC.userFID = ?), 0) = 1 OR 
			                 IsNull((SELECT TOP 1  UC.useEInvoice
					                 FROM UserClient UC
					                 WHERE UC.clientFID = [%Client%].clientID AND UC.userFID = ?), 0) = 1 THEN 1
		                     ELSE  0 END", TzFieldParam.userFID, TzFieldParam.userFID)]
        userClient_isDMSUsed,
        [TzSQLQuery("IsNull((SELECT TOP 1  UC.useEInvoice\n\t\t\t\t\t FROM UserClient UC\n\t\t\t\t\t WHERE UC.clientFID = [%Client%].clientID AND UC.userFID = ?), 0)"
         , TzFieldParam.userFID)]
        userClient_useEInvoice,
        [TzSQLQuery("IsNull((SELECT TOP 1  UC.useDocuWare\n\t\t\t\t\t FROM UserClient UC\n\t\t\t\t\t WHERE UC.clientFID = [%Client%].clientID AND UC.userFID = ?), 0)"
         , TzFieldParam.userFID)]
        userClient_useDocuWare,
        /// <summary>
        /// The flag is 1 when any StandingOrderInvoice row points at the standing order.
        /// </summary>
        [TzSQLQuery(@"CAST(CASE WHEN EXISTS(SELECT * FROM StandingOrderInvoice SOI WHERE SOI.standingOrderFID = [%StandingOrder%].standingOrderID) THEN 1 ELSE 0 END as bit)", null)
        ]
        standingOrder_hasInvoices,
        /// <summary>
        /// The flag is set by the transaction's own hasDocument, or by hasDocument on an Invoice
        /// whose invoiceID equals the transactionID.
        /// </summary>
        [TzSQLQuery(@"CAST((SELECT (CASE WHEN [%Transaction%].hasDocument = 1 OR 
								EXISTS(SELECT [%Transaction%].hasDocument 
									     FROM Invoice Idoc 
									     WHERE [%Transaction%].transactionID = Idoc.invoiceID AND Idoc.hasDocument = 1) THEN 1  ELSE 0 END )) as bit)", null)]
        transaction_HasAnyDocument,
        /// <summary>
        /// Type 3 transactions read the barcode from the Invoice with the same ID; the others use
        /// their own. COLLATE DATABASE_DEFAULT on both branches gives the CASE a single collation.
        /// </summary>
        [TzSQLQuery(@"(CASE WHEN [%Transaction%].transactionTypeFID = 3  
		                THEN (SELECT Inv_Barcode.barCode COLLATE DATABASE_DEFAULT FROM Invoice Inv_BarCode WHERE Inv_BarCode.invoiceID = [%Transaction%].transactionID)
		                ELSE  [%Transaction%].barCode COLLATE DATABASE_DEFAULT END )", null)]
        transaction_AnyBarcode,
        /// <summary>
        /// The flag is 1 when another transaction links back to this one as its origin.
        /// </summary>
        [TzSQLQuery(@"CAST ((CASE 
                   WHEN  EXISTS(SELECT * FROM TransactionLink T_hasBackPosting WHERE T_hasBackPosting.originTransactionFID = [%Transaction%].transactionID) 
                   THEN 1 ELSE 0 END) as BIT)", null)]
        transaction_hasBackPosting,
        /// <summary>
        /// Returns the larger of the two unqualified position columns. Equal values, or a NULL in
        /// either, fall to deletionPosition.
        /// </summary>
        [TzSQLQuery(@"( CASE  
                            WHEN creationPosition > deletionPosition THEN creationPosition 
                            ELSE deletionPosition 
                        END)", null)]
        transaction_MaxPosition,
        /// <summary>
        /// Checks for a generated transaction in the same year and month as executionDate. When
        /// dailyRounding is 0, any day counts; otherwise the day must match too. The four '?' marks
        /// take executionDate, executionDate, dailyRounding and executionDate, in that order.
        /// </summary>
        [TzSQLQuery(@"CAST((SELECT COUNT(*)
		              FROM RecurrentTransactionLink 
		              LEFT JOIN [Transaction] ON [Transaction].transactionID = RecurrentTransactionLink.transactionFID
		              WHERE recurrentTransactionFID = recurrentTransactionID AND YEAR([Transaction].docDate) = YEAR(?) 
				            AND MONTH([Transaction].docDate) = MONTH(?)
				            AND (?=0 OR DAY([Transaction].docDate) = DAY(?))) as bit)"
            , TzFieldParam.executionDate, TzFieldParam.executionDate, TzFieldParam.dailyRounding, TzFieldParam.executionDate)]
        recurrent_Executed,
        /// <summary>
        /// Uses the query-only attribute form with no parameter list. The flag is 1 once the
        /// recurrent transaction has generated at least one transaction.
        /// </summary>
        [TzSQLQuery(@"CAST((SELECT COUNT(*)
		              FROM RecurrentTransactionLink 
		              LEFT JOIN [Transaction] ON [Transaction].transactionID = RecurrentTransactionLink.transactionFID
		              WHERE recurrentTransactionFID = recurrentTransactionID) as bit)")]
        recurrent_Generated,
        /// <summary>
        /// The result is 2 when any recurrent posting's invoice has role 2, otherwise 3 when any
        /// has role 3, otherwise 1. Role 2 therefore wins when both occur. With no postings, both
        /// sums are NULL and the result is 1.
        /// </summary>
        [TzSQLQuery(@"(SELECT (CASE WHEN T.debtorInvocies > 0 THEN 2
		              WHEN T.creditorInvoices > 0 THEN 3
					  ELSE 1 END)
		FROM
		(SELECT SUM(CASE WHEN personRoleFID = 2 THEN 1 ELSE 0 END) as debtorInvocies, SUM(CASE WHEN personRoleFID = 3 THEN 1 ELSE 0 END) as creditorInvoices
		 FROM RecurrentPosting
		 LEFT JOIN Invoice ON Invoice.invoiceID = RecurrentPosting.invoiceFID
		 WHERE RecurrentPosting.recurrentTransactionFID = [%RecurrentTransaction%].recurrentTransactionID) as T)")]
        recurrent_personRoleFID,
        /// <summary>
        /// Returns the newest docDate among the transactions generated from this recurrent
        /// transaction, or NULL.
        /// </summary>
        [TzSQLQuery(@"(SELECT MAX([Transaction].docDate) FROM RecurrentTransactionLink LEFT JOIN [Transaction] ON [Transaction].transactionID = RecurrentTransactionLink.transactionFID WHERE recurrentTransactionFID = recurrentTransactionID)")]
        recurrent_lastExecutionDate,
        /// <summary>
        /// Always yields a decimal(15,4) zero, whatever the row. recurrent_accrualFCAmount below
        /// does the same.
        /// </summary>
        [TzSQLQuery(@"CONVERT(decimal(15,4), 0)")]
        recurrent_accrualAmount,
        [TzSQLQuery(@"CONVERT(decimal(15,4), 0)")]
        recurrent_accrualFCAmount,
        /// <summary>
        /// These last four members have no TzSQLQuery attribute and pinned values, so their numbers
        /// stay the same when attributed members are added or removed above them.
        /// </summary>
        AccountAreaAccounts = 545,
        AccountAreaCounterAccounts = 546,
        TrnStatusStart = 547,
        UserGroupUsers = 548,
    }
}

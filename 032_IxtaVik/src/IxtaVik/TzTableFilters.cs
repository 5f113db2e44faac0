namespace IxtaVik
{
    // The field enums of the tables in the TzTable catalogue that no other file declares. Each
    // holds the fields that the code names, the key field first; its value is its position.
    // TzSetupTable ties each enum to its table, with true on the foreign ("Frn") enum.

    [TzSetupTable(TzTable.BankConnection, true)]
    public enum BankConnectionFrnFilter
    {
    }

    [TzSetupTable(TzTable.AccountArea)]
    public enum TzAccountAreaFilter
    {
        accAreaID = 0,
    }

    [TzSetupTable(TzTable.AccountArea, true)]
    public enum TzAccountAreaFrnFilter
    {
    }

    [TzSetupTable(TzTable.Account)]
    public enum TzAccountFilter
    {
        accountID = 0,
        currencyFID = 1,
        isMoneyAcc = 2,
    }

    [TzSetupTable(TzTable.Account, true)]
    public enum TzAccountFrnFilter
    {
        code = 0,
        name = 1,
        currencyCode = 2,
        name2 = 3,
        currencyUnit = 4,
        isKCAccount = 5,
    }

    [TzSetupTable(TzTable.AccountType)]
    public enum TzAccountTypeFilter
    {
        accTypeID = 0,
    }

    [TzSetupTable(TzTable.AccountType, true)]
    public enum TzAccountTypeFrnFilter
    {
    }

    [TzSetupTable(TzTable.Assignment)]
    public enum TzAssignmentFilter
    {
        assignmentID = 0,
    }

    [TzSetupTable(TzTable.Assignment, true)]
    public enum TzAssignmentFrnFilter
    {
    }

    [TzSetupTable(TzTable.AutoText)]
    public enum TzAutoTextFilter
    {
        autoTextID = 0,
        name = 1,
    }

    [TzSetupTable(TzTable.AutoText, true)]
    public enum TzAutoTextFrnFilter
    {
    }

    [TzSetupTable(TzTable.Balance)]
    public enum TzBalanceFilter
    {
        balanceID = 0,
    }

    [TzSetupTable(TzTable.Balance, true)]
    public enum TzBalanceFrnFilter
    {
    }

    [TzSetupTable(TzTable.BankAccount)]
    public enum TzBankAccountFilter
    {
        bankAccountID = 0,
        name = 1,
        iban = 2,
        accountNum = 3,
        bankConnectionSettingsFID = 4,
        bankAccountTypeFID = 5,
    }

    [TzSetupTable(TzTable.BankAccount, true)]
    public enum TzBankAccountFrnFilter
    {
        bankName = 0,
        bankAddress = 1,
        bankCity = 2,
        bankZipCode = 3,
    }

    [TzSetupTable(TzTable.BankAccountType)]
    public enum TzBankAccountTypeFilter
    {
        bankAccountTypeID = 0,
    }

    [TzSetupTable(TzTable.BankAccountType, true)]
    public enum TzBankAccountTypeFrnFilter
    {
    }

    [TzSetupTable(TzTable.BankConnectionSettings)]
    public enum TzBankConnectionSettingsFilter
    {
        bankConnectionSettingsID = 0,
    }

    [TzSetupTable(TzTable.BankConnectionSettings, true)]
    public enum TzBankConnectionSettingsFrnFilter
    {
    }

    [TzSetupTable(TzTable.Bank)]
    public enum TzBankFilter
    {
        bankID = 0,
        code = 1,
    }

    [TzSetupTable(TzTable.Bank, true)]
    public enum TzBankFrnFilter
    {
    }

    [TzSetupTable(TzTable.BankLink)]
    public enum TzBankLinkFilter
    {
        bankLinkID = 0,
    }

    [TzSetupTable(TzTable.BankLink, true)]
    public enum TzBankLinkFrnFilter
    {
    }

    [TzSetupTable(TzTable.Budget)]
    public enum TzBudgetFilter
    {
        budgetID = 0,
    }

    [TzSetupTable(TzTable.Budget, true)]
    public enum TzBudgetFrnFilter
    {
    }

    [TzSetupTable(TzTable.BudgetPeriod)]
    public enum TzBudgetPeriodFilter
    {
        budgetPeriodID = 0,
    }

    [TzSetupTable(TzTable.BudgetPeriod, true)]
    public enum TzBudgetPeriodFrnFilter
    {
    }

    [TzSetupTable(TzTable.COABalance)]
    public enum TzCOABalanceFilter
    {
    }

    [TzSetupTable(TzTable.COA)]
    public enum TzCOAFilter
    {
        coaID = 0,
        name = 1,
    }

    [TzSetupTable(TzTable.COA, true)]
    public enum TzCOAFrnFilter
    {
    }

    [TzSetupTable(TzTable.COAGridColumn)]
    public enum TzCOAGridColumnFilter
    {
        coaGridColumnID = 0,
        columnType = 1,
    }

    [TzSetupTable(TzTable.COAGridColumn, true)]
    public enum TzCOAGridColumnFrnFilter
    {
    }

    [TzSetupTable(TzTable.COATreeView)]
    public enum TzCOATreeViewFilter
    {
        coaTreeViewID = 0,
        code = 1,
        name = 2,
        modifyDate = 3,
        userFID = 4,
    }

    [TzSetupTable(TzTable.COATreeView, true)]
    public enum TzCOATreeViewFrnFilter
    {
        originalCode = 0,
    }

    [TzSetupTable(TzTable.COATreeViewState)]
    public enum TzCOATreeViewStateFilter
    {
        coaStateID = 0,
    }

    [TzSetupTable(TzTable.COATreeViewState, true)]
    public enum TzCOATreeViewStateFrnFilter
    {
    }

    [TzSetupTable(TzTable.COAView)]
    public enum TzCOAViewFilter
    {
        coaViewID = 0,
        name = 1,
    }

    [TzSetupTable(TzTable.COAView, true)]
    public enum TzCOAViewFrnFilter
    {
    }

    [TzSetupTable(TzTable.CamtReport)]
    public enum TzCamtReportFilter
    {
        camtReportID = 0,
    }

    [TzSetupTable(TzTable.CamtReport, true)]
    public enum TzCamtReportFrnFilter
    {
    }

    [TzSetupTable(TzTable.Client)]
    public enum TzClientFilter
    {
        clientID = 0,
        name = 1,
        dmsProvider = 2,
        lastTimestamp = 3,
        GUID = 4,
        modifyDate = 5,
        userFID = 6,
    }

    [TzSetupTable(TzTable.Client, true)]
    public enum TzClientFrnFilter
    {
        useEInvoice = 0,
        useObbenixScan = 1,
        useDMS = 2,
        useObbenixArchive = 3,
        autoDiscountCreditNote = 4,
    }

    [TzSetupTable(TzTable.ConsolidationClient)]
    public enum TzConsolidationClientFilter
    {
        consolidationClientID = 0,
    }

    [TzSetupTable(TzTable.ConsolidationClient, true)]
    public enum TzConsolidationClientFrnFilter
    {
    }

    [TzSetupTable(TzTable.CostCenter)]
    public enum TzCostCenterFilter
    {
        costcenterID = 0,
        code = 1,
        name = 2,
        modifyDate = 3,
        userFID = 4,
    }

    [TzSetupTable(TzTable.CostCenter, true)]
    public enum TzCostCenterFrnFilter
    {
    }

    [TzSetupTable(TzTable.CostCenterMethod)]
    public enum TzCostCenterMethodFilter
    {
        costCenterMethodID = 0,
    }

    [TzSetupTable(TzTable.CostCenterMethod, true)]
    public enum TzCostCenterMethodFrnFilter
    {
    }

    [TzSetupTable(TzTable.CounterDetail)]
    public enum TzCounterDetailFilter
    {
        counterDetID = 0,
    }

    [TzSetupTable(TzTable.CounterDetail, true)]
    public enum TzCounterDetailFrnFilter
    {
    }

    [TzSetupTable(TzTable.Country)]
    public enum TzCountryFilter
    {
        countryID = 0,
        code = 1,
    }

    [TzSetupTable(TzTable.Country, true)]
    public enum TzCountryFrnFilter
    {
        convertedCode = 0,
    }

    [TzSetupTable(TzTable.Creditor)]
    public enum TzCreditorFilter
    {
        creditorID = 0,
        modifyDate = 1,
        userFID = 2,
    }

    [TzSetupTable(TzTable.Creditor, true)]
    public enum TzCreditorFrnFilter
    {
        partyNum = 0,
        freePartyNum = 1,
    }

    [TzSetupTable(TzTable.CriteriaField)]
    public enum TzCriteriaFieldFilter
    {
        criteriaFieldID = 0,
        dataViewFID = 1,
        firstValue = 2,
        lastValue = 3,
        singleValue = 4,
    }

    [TzSetupTable(TzTable.CriteriaField, true)]
    public enum TzCriteriaFieldFrnFilter
    {
    }

    [TzSetupTable(TzTable.Currency)]
    public enum TzCurrencyFilter
    {
        currencyID = 0,
        isoCode = 1,
    }

    [TzSetupTable(TzTable.Currency, true)]
    public enum TzCurrencyFrnFilter
    {
        convertedCode = 0,
    }

    [TzSetupTable(TzTable.CurrencyRate)]
    public enum TzCurrencyRateFilter
    {
        currencyRateID = 0,
    }

    [TzSetupTable(TzTable.CurrencyRate, true)]
    public enum TzCurrencyRateFrnFilter
    {
        currencyCode = 0,
    }

    [TzSetupTable(TzTable.DBInfo)]
    public enum TzDBInfoFilter
    {
        dbInfoID = 0,
    }

    [TzSetupTable(TzTable.DBInfo, true)]
    public enum TzDBInfoFrnFilter
    {
    }

    [TzSetupTable(TzTable.DataView)]
    public enum TzDataViewFilter
    {
        dataViewID = 0,
        dataViewEnumFID = 1,
        name = 2,
        comment = 3,
    }

    [TzSetupTable(TzTable.DataView, true)]
    public enum TzDataViewFrnFilter
    {
    }

    [TzSetupTable(TzTable.DataViewReport)]
    public enum TzDataViewReportFilter
    {
        dataViewReportID = 0,
    }

    [TzSetupTable(TzTable.DataViewReport, true)]
    public enum TzDataViewReportFrnFilter
    {
    }

    [TzSetupTable(TzTable.Debtor)]
    public enum TzDebtorFilter
    {
        debtorID = 0,
        modifyDate = 1,
        userFID = 2,
    }

    [TzSetupTable(TzTable.Debtor, true)]
    public enum TzDebtorFrnFilter
    {
        partyNum = 0,
        freePartyNum = 1,
    }

    [TzSetupTable(TzTable.DefaultText)]
    public enum TzDefaultTextFilter
    {
        defaultTextID = 0,
    }

    [TzSetupTable(TzTable.DefaultText, true)]
    public enum TzDefaultTextFrnFilter
    {
    }

    [TzSetupTable(TzTable.Depreciation)]
    public enum TzDepreciationFilter
    {
        depreciationID = 0,
        name = 1,
    }

    [TzSetupTable(TzTable.Depreciation, true)]
    public enum TzDepreciationFrnFilter
    {
    }

    [TzSetupTable(TzTable.ESRDetail)]
    public enum TzESRDetailFilter
    {
        esrDetailID = 0,
        invoiceNumIndex = 1,
        invoiceNumLength = 2,
        partyNumIndex = 3,
        partyNumLength = 4,
        useReferenceNumber = 5,
        usePartyFreeNumber = 6,
        useInvoiceFreeNumber = 7,
        discountToleranceAmount = 8,
        writeOffToleranceAmount = 9,
        trimInvoiceFreeNumber = 10,
        trimPartyFreeNumber = 11,
        toleranceDays = 12,
    }

    [TzSetupTable(TzTable.ESRDetail, true)]
    public enum TzESRDetailFrnFilter
    {
    }

    [TzSetupTable(TzTable.FRFormulaItem)]
    public enum TzFRFormulaItemFilter
    {
        frFormulaItemID = 0,
        formulaString = 1,
    }

    [TzSetupTable(TzTable.FRFormulaItem, true)]
    public enum TzFRFormulaItemFrnFilter
    {
    }

    [TzSetupTable(TzTable.FRGroupItem)]
    public enum TzFRGroupItemFilter
    {
        frGroupItemID = 0,
    }

    [TzSetupTable(TzTable.FRGroupItem, true)]
    public enum TzFRGroupItemFrnFilter
    {
        name = 0,
    }

    [TzSetupTable(TzTable.FRTree)]
    public enum TzFRTreeFilter
    {
        frTreeID = 0,
        name = 1,
    }

    [TzSetupTable(TzTable.FRTree, true)]
    public enum TzFRTreeFrnFilter
    {
    }

    [TzSetupTable(TzTable.FRTreeView)]
    public enum TzFRTreeViewFilter
    {
        frTreeViewID = 0,
        name = 1,
    }

    [TzSetupTable(TzTable.FRTreeView, true)]
    public enum TzFRTreeViewFrnFilter
    {
    }

    [TzSetupTable(TzTable.Files)]
    public enum TzFilesFilter
    {
        id = 0,
    }

    [TzSetupTable(TzTable.Files, true)]
    public enum TzFilesFrnFilter
    {
    }

    [TzSetupTable(TzTable.FiscalYear)]
    public enum TzFiscalYearFilter
    {
        fiscalYearID = 0,
        name = 1,
        clientFID = 2,
        dateFrom = 3,
        dateUntil = 4,
        defDocumentNumberFID = 5,
        modifyDate = 6,
        userFID = 7,
    }

    [TzSetupTable(TzTable.FiscalYear, true)]
    public enum TzFiscalYearFrnFilter
    {
        clientGUID = 0,
        clientName = 1,
    }

    [TzSetupTable(TzTable.GenericError)]
    public enum TzGenericErrorFilter
    {
        errorMessage = 0,
    }

    [TzSetupTable(TzTable.GlobalLogin)]
    public enum TzGlobalLoginFilter
    {
        login = 0,
    }

    [TzSetupTable(TzTable.Interest)]
    public enum TzInterestFilter
    {
        interestID = 0,
    }

    [TzSetupTable(TzTable.Interest, true)]
    public enum TzInterestFrnFilter
    {
    }

    [TzSetupTable(TzTable.InterestRate)]
    public enum TzInterestRateFilter
    {
        interestRateID = 0,
    }

    [TzSetupTable(TzTable.InterestRate, true)]
    public enum TzInterestRateFrnFilter
    {
    }

    [TzSetupTable(TzTable.InvoiceBalance)]
    public enum TzInvoiceBalanceFilter
    {
        invoiceBalanceID = 0,
    }

    [TzSetupTable(TzTable.InvoiceBalance, true)]
    public enum TzInvoiceBalanceFrnFilter
    {
    }

    [TzSetupTable(TzTable.Invoice)]
    public enum TzInvoiceFilter
    {
        invoiceID = 0,
        invoiceNum = 1,
        freeInvoiceNum = 2,
        invoiceDate = 3,
        text = 4,
        totalAmount = 5,
        totalAmountFC = 6,
        dueDate = 7,
        exchangeRate = 8,
        vatFID = 9,
        partyFID = 10,
        personRoleFID = 11,
        barCode = 12,
        remarks = 13,
        payslipCode = 14,
        payMethodFID = 15,
        isAuthorized = 16,
        paymentAccountFID = 17,
        clientFID = 18,
        payTermFID = 19,
        userFID = 20,
        authorizerFID = 21,
        modifyDate = 22,
        isDeleted = 23,
    }

    [TzSetupTable(TzTable.IsDefault)]
    public enum TzIsDefaultFilter
    {
        defaultID = 0,
    }

    [TzSetupTable(TzTable.IsDefault, true)]
    public enum TzIsDefaultFrnFilter
    {
    }

    [TzSetupTable(TzTable.LocLanguage, true)]
    public enum TzLocLanguageFrnFilter
    {
    }

    [TzSetupTable(TzTable.Localization, true)]
    public enum TzLocalizationFrnFilter
    {
    }

    [TzSetupTable(TzTable.MandaLink, true)]
    public enum TzMandaLinkFrnFilter
    {
    }

    [TzSetupTable(TzTable.OrderField, true)]
    public enum TzOrderFieldFrnFilter
    {
    }

    [TzSetupTable(TzTable.Partner)]
    public enum TzPartnerFilter
    {
        partnerID = 0,
    }

    [TzSetupTable(TzTable.Partner, true)]
    public enum TzPartnerFrnFilter
    {
    }

    [TzSetupTable(TzTable.Party)]
    public enum TzPartyFilter
    {
        partyID = 0,
        partyNum = 1,
        freePartyNum = 2,
        name = 3,
        normalName = 4,
        shortName = 5,
        city = 6,
        clientFID = 7,
        isPrivate = 8,
        remarks = 9,
        modifyDate = 10,
        userFID = 11,
    }

    [TzSetupTable(TzTable.Party, true)]
    public enum TzPartyFrnFilter
    {
        creditorBillerID = 0,
        personTitle = 1,
        personFirstName = 2,
        personMiddleName = 3,
        personLastName = 4,
        personTitleSuffix = 5,
        personJobTitle = 6,
        personTelephone = 7,
        personMobile = 8,
        personEmail = 9,
        ourCustomerNum = 10,
        debtorCreditLine = 11,
        creditorCreditLine = 12,
        debtorFreeCode = 13,
        creditorFreeCode = 14,
        debtorNoReminders = 15,
        creditorNoPaymentRun = 16,
    }

    [TzSetupTable(TzTable.PartyProduct)]
    public enum TzPartyProductFilter
    {
        partyProductID = 0,
    }

    [TzSetupTable(TzTable.PartyProduct, true)]
    public enum TzPartyProductFrnFilter
    {
    }

    [TzSetupTable(TzTable.PartyTurnover)]
    public enum TzPartyTurnoverFilter
    {
    }

    [TzSetupTable(TzTable.PayMethod)]
    public enum TzPayMethodFilter
    {
        payMethodID = 0,
        name = 1,
        accountNum = 2,
        payslipCode = 3,
        dateOfSigning = 4,
        mandanteID = 5,
        accountFID = 6,
        payTypeFID = 7,
        bankAccountFID = 8,
        bankFID = 9,
    }

    [TzSetupTable(TzTable.PayMethod, true)]
    public enum TzPayMethodFrnFilter
    {
        partyName = 0,
        partyShortName = 1,
        partyNum = 2,
        freePartyNum = 3,
        accountCode = 4,
        isDefault = 5,
        bankCode = 6,
        bankSwift = 7,
        currencyUnit = 8,
        isKCAccount = 9,
        currencyFID = 10,
        currencyCode = 11,
        bankName = 12,
        bankAccountName = 13,
        accountName = 14,
    }

    [TzSetupTable(TzTable.PayTermDetail)]
    public enum TzPayTermDetailFilter
    {
        payTermDetailID = 0,
        withinDays = 1,
        discount = 2,
    }

    [TzSetupTable(TzTable.PayTermDetail, true)]
    public enum TzPayTermDetailFrnFilter
    {
        code = 0,
    }

    [TzSetupTable(TzTable.PayTerm)]
    public enum TzPayTermFilter
    {
        payTermID = 0,
        code = 1,
        description = 2,
        dueDays = 3,
    }

    [TzSetupTable(TzTable.PayTerm, true)]
    public enum TzPayTermFrnFilter
    {
    }

    [TzSetupTable(TzTable.PayType)]
    public enum TzPayTypeFilter
    {
        payTypeID = 0,
    }

    [TzSetupTable(TzTable.PayType, true)]
    public enum TzPayTypeFrnFilter
    {
    }

    [TzSetupTable(TzTable.PaymentDetail)]
    public enum TzPaymentDetailFilter
    {
        paymentDetilID = 0,
    }

    [TzSetupTable(TzTable.Payment)]
    public enum TzPaymentFilter
    {
        paymentID = 0,
        personRoleFID = 1,
        paymentTransactionTypeFID = 2,
        text = 3,
        amount = 4,
        fcAmount = 5,
        paymentRate = 6,
    }

    [TzSetupTable(TzTable.Payment, true)]
    public enum TzPaymentFrnFilter
    {
        paymentNum = 0,
        docDate = 1,
        currencyFID = 2,
        accountCode = 3,
        currencyCode = 4,
        invoiceCount = 5,
        partyName = 6,
        modifyDate = 7,
        userName = 8,
        isKCAccount = 9,
        freePartyNum = 10,
        isConfirmed = 11,
        isDeleted = 12,
    }

    [TzSetupTable(TzTable.PaymentOrderDetail)]
    public enum TzPaymentOrderDetailFilter
    {
        paymentOrderDetailID = 0,
    }

    [TzSetupTable(TzTable.PaymentOrderDetail, true)]
    public enum TzPaymentOrderDetailFrnFilter
    {
        orderNum = 0,
        creationDate = 1,
    }

    [TzSetupTable(TzTable.PaymentOrder)]
    public enum TzPaymentOrderFilter
    {
        paymentOrderID = 0,
        orderNum = 1,
    }

    [TzSetupTable(TzTable.PaymentOrder, true)]
    public enum TzPaymentOrderFrnFilter
    {
    }

    [TzSetupTable(TzTable.PaymentOrderInvoice)]
    public enum TzPaymentOrderInvoiceFilter
    {
        paymentOrderInvoiceID = 0,
    }

    [TzSetupTable(TzTable.PaymentOrderInvoice, true)]
    public enum TzPaymentOrderInvoiceFrnFilter
    {
    }

    [TzSetupTable(TzTable.PaymentOrderTransaction)]
    public enum TzPaymentOrderTransactionFilter
    {
        paymentOrderTransactionID = 0,
    }

    [TzSetupTable(TzTable.PaymentOrderTransaction, true)]
    public enum TzPaymentOrderTransactionFrnFilter
    {
    }

    [TzSetupTable(TzTable.PersonRole, true)]
    public enum TzPersonRoleFrnFilter
    {
    }

    [TzSetupTable(TzTable.RecurrentPosting)]
    public enum TzRecurrentPostingFilter
    {
        recurrentPostingID = 0,
        freeCode = 1,
        isDebit = 2,
        amount = 3,
        fcAmount = 4,
        accountFID = 5,
    }

    [TzSetupTable(TzTable.RecurrentPosting, true)]
    public enum TzRecurrentPostingFrnFilter
    {
        docType = 0,
        userName = 1,
    }

    [TzSetupTable(TzTable.RecurrentTransaction)]
    public enum TzRecurrentTransactionFilter
    {
        recurrentTransactionID = 0,
        dateValue = 1,
        dateFrom = 2,
        dateUntil = 3,
        deferralAccountFID = 4,
        accrualAccountFID = 5,
        modifyDate = 6,
        userFID = 7,
    }

    [TzSetupTable(TzTable.RecurrentTransaction, true)]
    public enum TzRecurrentTransactionFrnFilter
    {
        userName = 0,
    }

    [TzSetupTable(TzTable.RecurrentTransactionLink)]
    public enum TzRecurrentTransactionLinkFilter
    {
        recurrentTransactionLinkID = 0,
    }

    [TzSetupTable(TzTable.RecurrentTransactionLink, true)]
    public enum TzRecurrentTransactionLinkFrnFilter
    {
    }

    [TzSetupTable(TzTable.ReminderDetail)]
    public enum TzReminderDetailFilter
    {
        reminderDetailID = 0,
    }

    [TzSetupTable(TzTable.ReminderDetail, true)]
    public enum TzReminderDetailFrnFilter
    {
        invoiceNum = 0,
        freeInvoiceNum = 1,
        reminderDate = 2,
    }

    [TzSetupTable(TzTable.ReminderFee)]
    public enum TzReminderFeeFilter
    {
        reminderFeeID = 0,
        dayorder = 1,
    }

    [TzSetupTable(TzTable.ReminderFee, true)]
    public enum TzReminderFeeFrnFilter
    {
    }

    [TzSetupTable(TzTable.Reminder)]
    public enum TzReminderFilter
    {
        reminderID = 0,
        reminderLevel = 1,
        modifyDate = 2,
        userFID = 3,
    }

    [TzSetupTable(TzTable.Reminder, true)]
    public enum TzReminderFrnFilter
    {
        partyNum = 0,
        freePartyNum = 1,
    }

    [TzSetupTable(TzTable.ReportType)]
    public enum TzReportTypeFilter
    {
        reportTypeID = 0,
    }

    [TzSetupTable(TzTable.ReportType, true)]
    public enum TzReportTypeFrnFilter
    {
    }

    [TzSetupTable(TzTable.SelectField)]
    public enum TzSelectFieldFilter
    {
        selectFieldID = 0,
    }

    [TzSetupTable(TzTable.SelectField, true)]
    public enum TzSelectFieldFrnFilter
    {
    }

    [TzSetupTable(TzTable.Settings)]
    public enum TzSettingsFilter
    {
        release = 0,
    }

    [TzSetupTable(TzTable.StandingOrder)]
    public enum TzStandingOrderFilter
    {
        standingOrderID = 0,
        name = 1,
        startDate = 2,
    }

    [TzSetupTable(TzTable.StandingOrder, true)]
    public enum TzStandingOrderFrnFilter
    {
    }

    [TzSetupTable(TzTable.StandingOrderInvoice)]
    public enum TzStandingOrderInvoiceFilter
    {
        standingOrderInvoiceID = 0,
    }

    [TzSetupTable(TzTable.StandingOrderInvoice, true)]
    public enum TzStandingOrderInvoiceFrnFilter
    {
        name = 0,
        startDate = 1,
    }

    [TzSetupTable(TzTable.Template, true)]
    public enum TzTemplateFrnFilter
    {
    }

    [TzSetupTable(TzTable.TemplateSettings, true)]
    public enum TzTemplateSettingsFrnFilter
    {
    }

    [TzSetupTable(TzTable.VATGroup, true)]
    public enum TzVATGroupFrnFilter
    {
    }

    [TzSetupTable(TzTable.ZipCode, true)]
    public enum TzZipCodeFrnFilter
    {
    }

}

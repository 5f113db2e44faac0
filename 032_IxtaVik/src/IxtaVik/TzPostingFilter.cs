/*
 * Describes the Posting table. Members 0 to 22 carry TzField column names and types, TzDescription
 * text and required state. TzJoin links the key columns to the transaction, invoice, account, cost
 * center and VAT filters, with the table aliases Contra, VAT and AcqVAT for the three extra
 * account joins. Members from 23 to 344 carry no attributes and sit among aliases of the
 * attributed members and of each other. An alias is a separate field, so reflection on it finds
 * none of the attributes, and ToString on a shared value may return either name.
 */
using System;
using TzCommon;

namespace IxtaVik
{
    /// <summary>
    /// Represents Posting db table for Obbenix
    /// </summary>
    [TzSetupTable(TzTable.Posting)]
    public enum TzPostingFilter
    {
        /// <summary>
        /// Posting unique identifier
        /// </summary>
        [TzDescription(@"Posting unique identifier", TzRequieredState.optional), TzField("postingID", TzFieldType.Guid)]
        postingID = 0,
        /// <summary>
        /// Link to transaction
        /// </summary>
        [TzDescription(@"Link to transaction", TzRequieredState.requiered), TzField("transactionFID", TzFieldType.Guid), TzJoin(TzTransactionFilter.transactionID), TzExportField(TzExportFieldKind.AlwaysExportable)]
        transactionFID = 1,
        /// <summary>
        /// Link to invoice(for invoice and payment transaction) 
        /// </summary>
        [TzDescription(@"Link to invoice(for invoice and payment transaction) ", TzRequieredState.both), TzField("invoiceFID", TzFieldType.Guid), TzJoin(TzInvoiceFilter.invoiceID), TzPostingInvoiceValidationInfo]
        invoiceFID = 2,
        /// <summary>
        /// Link to account
        /// </summary>
        [TzDescription(@"Link to account", TzRequieredState.requiered), TzField("accountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID)]
        accountFID = 3,
        /// <summary>
        /// Link to contra account if  = -1 then 'Div.'
        /// </summary>
        [TzDescription(@"Link to contra account if  = -1 then 'Div.'", TzRequieredState.both), TzField("contraAccountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID, tableAlias: "Contra")]
        contraAccountFID = 4,
        /// <summary>
        /// Link to cost center
        /// </summary>
        [TzDescription(@"Link to cost center", TzRequieredState.both), TzField("costCenterFID", TzFieldType.Integer1m), TzJoin(TzCostCenterFilter.costcenterID), TzPostingCostCenterValidationInfo]
        costCenterFID = 5,
        /// <summary>
        /// Link to vat
        /// </summary>
        [TzDescription(@"Link to vat", TzRequieredState.both), TzField("vatFID", TzFieldType.Integer1m), TzJoin(TzVATFilter.vatID), TzPostingVATValidationInfo]
        vatFID = 6,
        /// <summary>
        /// Link to VAT account
        /// </summary>
        [TzDescription(@"Link to VAT account", TzRequieredState.both), TzField("vatAccountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID, tableAlias: "VAT")]
        vatAccountFID = 7,
        /// <summary>
        /// Link to  VAT acquisition account
        /// </summary>
        [TzDescription(@"Link to  VAT acquisition account", TzRequieredState.both), TzField("vatAcquisitionAccountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID, tableAlias: "AcqVAT")]
        vatAcquisitionAccountFID = 8,

        /// <summary>
        /// Type of posting(Compound = 1, Invoice = 2, Payment = 3, WriteOff = 4, Discount = 5, Fee = 6, Difference = 7)
        /// </summary>
        [TzDescription(@"Type of posting(Compound = 1, Invoice = 2, Payment = 3, WriteOff = 4, Discount = 5, Fee = 6, Difference = 7)", TzRequieredState.requiered), TzField("postingTypeFID", TzFieldType.Integer1m),]
        postingTypeFID = 9,
        /// <summary>
        /// Amount of posting
        /// </summary>
        [TzDescription(@"Amount of posting", TzRequieredState.requiered), TzField("amount", TzFieldType.Decimal0), TzLocalization(258002, "amount", null)]
        amount = 10,
        /// <summary>
        /// Amount of posting in foreign currency
        /// </summary>
        [TzDescription(@"Amount of posting in foreign currency", TzRequieredState.requiered), TzField("fcAmount", TzFieldType.Decimal0), TzLocalization(258003, "FC amount", null)]
        fcAmount = 11,
        /// <summary>
        /// Exchange rate of posting (If posting in foreign currency)
        /// </summary>
        [TzDescription(@"Exchange rate of posting (If posting in foreign currency)", TzRequieredState.both), TzField("exchangeRate", TzFieldType.Decimal1), TzLocalization(34613, "Exch. rate", null)]
        exchangeRate = 12,
        /// <summary>
        /// VAT amount of posting
        /// </summary>
        [TzDescription(@"VAT amount of posting", TzRequieredState.both), TzField("vatAmount", TzFieldType.Decimal0)]
        vatAmount = 13,
        /// <summary>
        /// VAT amount of posting in foreign currency
        /// </summary>
        [TzDescription(@"VAT amount of posting in foreign currency", TzRequieredState.both), TzField("vatFcAmount", TzFieldType.Decimal0)]
        vatFcAmount = 14,
        /// <summary>
        /// VAT percent 
        /// </summary>
        [TzDescription(@"VAT percent", TzRequieredState.both), TzField("vatPercent", TzFieldType.Decimal0)]
        vatPercent = 15,
        /// <summary>
        /// VAT Quote
        /// </summary>
        [TzDescription(@"VAT Quote", TzRequieredState.both), TzField("vatQuote", TzFieldType.Decimal100)]
        vatQuote = 16,
        /// <summary>
        /// Posting text
        /// </summary>
        [TzDescription(@"Posting text", TzRequieredState.optional), TzField("text", TzFieldType.String, 0, 255), TzAnonymizedField]
        text = 17,
        /// <summary>
        /// Free code of posting
        /// </summary>
        [TzDescription(@"Free code of posting", TzRequieredState.optional), TzField("freeCode", TzFieldType.String, 0, 13), TzLocalization(34619, "Free Code", null), TzAnonymizedField]
        freeCode = 18,
        /// <summary>
        /// Shows is posting debit (true = 1) or credit (false = 0)
        /// </summary>
        [TzDescription(@"Shows is posting debit (true = 1) or credit (false = 0)", TzRequieredState.requiered), TzField("isDebit", TzFieldType.False)]
        isDebit = 19,
        /// <summary>
        /// Is VAT amount included or not 
        /// </summary>
        [TzDescription(@"Is VAT amount included or not", TzRequieredState.optional), TzField("isInclusive", TzFieldType.False)]
        isInclusive = 20,
        /// <summary>
        /// Whether posting invisible used for recurrent transaction 
        /// </summary>
        [TzDescription(@"Whether posting invisible used for recurrent transaction", TzRequieredState.optional), TzField("isInvisible", TzFieldType.False)]
        isInvisible = 21,
        /// <summary>
        /// Index of posting within transaction
        /// </summary>
        [TzDescription(@"Index of posting within transaction", TzRequieredState.both), TzField("postingIndex", TzFieldType.Integer0)]
        postingIndex = 22,
        /// <summary>
        /// Values from 23 up are explicit and run without gaps to 344 (Visible). A new member needs
        /// 345 or higher, because reusing a taken value silently turns it into an alias.
        /// </summary>
        AccessPathEDIIX = 23,
        AccessPathName = 24,
        AccessRequestDate = 25,
        AccessStatus = 26,
        AccessStatusDate = 27,
        AccName = 28,
        /// <summary>
        /// ACCOUNT (29) and ACCOUNT_ID (30) are separate values, and neither aliases accountFID
        /// (3).
        /// </summary>
        ACCOUNT = 29,
        ACCOUNT_ID = 30,
        AccountCurrencyFID = 31,
        /// <summary>
        /// AccountFID aliases accountFID (3), but AccountID on the next line aliases ACCOUNT_ID
        /// (30), so the two names are not interchangeable.
        /// </summary>
        AccountFID = accountFID,
        AccountID = ACCOUNT_ID,
        AccountSubLedger = 32,
        ACCTYPE = 33,
        AcquisitionAccountFID = 34,
        activeFlag = 35,
        additionalTextIndex = 36,
        /// <summary>
        /// All (37) and Empty (103) are ordinary values. The enum has no Flags attribute, so they
        /// do not combine other members.
        /// </summary>
        All = 37,
        /// <summary>
        /// Amount aliases amount (10). Because many names share a value, a switch can list only one
        /// name per value, and a second case for an alias does not compile.
        /// </summary>
        Amount = amount,
        AmountChargeCurrency = 38,
        AmountCredit = 39,
        AmountCreditCurrency = 40,
        AmountCreditReportingCurrency = 41,
        AmountCurrencyRate = 42,
        /// <summary>
        /// AmountCredit, AmountDebit, AmountCurrencyRate and the currency and reporting-currency
        /// variants take separate values 39 to 45. None of them aliases an attributed amount
        /// column.
        /// </summary>
        AmountDebit = 43,
        AmountDebitCurrency = 44,
        AmountDebitReportingCurrency = 45,
        AmountEu = 46,
        /// <summary>
        /// AmountFc and AmountFC alias amountFC (47), not fcAmount (11), which FCAmount and
        /// FcAmount alias further down.
        /// </summary>
        amountFC = 47,
        AmountFc = amountFC,
        AmountFC = amountFC,
        AmountForeign = 48,
        AmountLc = 49,
        AmountReportingCurrency = 50,
        AmountWithoutVAT = 51,
        AmtCurrencyFID = 52,
        AmtRate = 53,
        AppCompanyFID = 54,
        ApplicationFID = 55,
        Balance = 56,
        BalanceFC = 57,
        BankAccount = 58,
        BankAccountFID = 59,
        BaseAccountCode = 60,
        BaseAccVatAmount = 61,
        BaseAmount = 62,
        BATCHAMOUNT = 63,
        BookingText = 64,
        ChargeCurrencyFID = 65,
        ChargeFID = 66,
        ChargeNumber = 67,
        CL_Amount = 68,
        CompilationDate = 69,
        /// <summary>
        /// ContraAccountFID aliases contraAccountFID (4), while ContraDistributionFID (70) and
        /// ContraFID (71) are separate values.
        /// </summary>
        ContraAccountFID = contraAccountFID,
        ContraDistributionFID = 70,
        ContraFID = 71,
        contraInvoiceFID = 72,
        ControlInvoice = 73,
        CoordinatorAccountFID = 74,
        CoordinatorCenterFID = 75,
        /// <summary>
        /// CostCenterFID aliases costCenterFID (5), and PostingCostCenter (214) is separate.
        /// </summary>
        CostCenterFID = costCenterFID,
        CostCenterMethod = 76,
        CrAV_KindOfPostingBool = 77,
        createdBy_usrTempSet = 78,
        CreditAccountFID = 79,
        CreditAdressFID = 80,
        /// <summary>
        /// CreditAmount (81) and CreditAmountFC (82) are separate values, unrelated to isDebit
        /// (19).
        /// </summary>
        CreditAmount = 81,
        CreditAmountFC = 82,
        CurrencyAmount = 83,
        CurrencyRate = 84,
        CustomTypeFID = 85,
        DANo = 86,
        Date = 87,
        /// <summary>
        /// debit and tzDebit alias Debit (88), not isDebit (19); tzCredit has its own value, 311.
        /// </summary>
        Debit = 88,
        debit = Debit,
        DebitAccountFID = 89,
        DebitAdressFID = 90,
        DebitAmount = 91,
        Decimals = 92,
        Deleted = 93,
        DISCAMOUNT = 94,
        DiscountRate = 95,
        DistributionFID = 96,
        DocFID = 97,
        DocNum = 98,
        DocStateFID = 99,
        DocumentDate = 100,
        Domain = 101,
        drCrIndex = 102,
        Empty = 103,
        /// <summary>
        /// ExchangeRate aliases exchangeRate (12). CurrencyRate (84), FCRate (111), FxRate (140)
        /// and AmtRate (53) are separate values.
        /// </summary>
        ExchangeRate = exchangeRate,
        ExpFrnFID = 104,
        extensionPosting = 105,
        extensionRow = 106,
        extensionRowPosting = 107,
        FAMOUNTCUR = 108,
        FBATCHAMOUNT = 109,
        /// <summary>
        /// FCAmount and FcAmount alias fcAmount (11). FCVatAmount (114) is separate from
        /// VatFCAmount and VatFcAmount, which alias vatFcAmount (14).
        /// </summary>
        FCAmount = fcAmount,
        FcAmount = fcAmount,
        FCCurrency = 110,
        FCRate = 111,
        FCVALUE = 112,
        FCVat = 113,
        FCVatAmount = 114,
        FDISCAMOUNT = 115,
        Fid_Account = 116,
        Fid_AccountCredit = 117,
        Fid_AccountDebit = 118,
        Fid_Posting_Deleted = 119,
        Fid_Transaction = 120,
        fidTransactionFID = 121,
        FinancePlan = 122,
        FIsDebit = 123,
        FIsInvisible = 124,
        FK_DocumentLink = 125,
        FK_Transactionguid = 126,
        FKeyTaxVatConvertion = 127,
        FKeyTransaction = 128,
        /// <summary>
        /// FKeyTransaction_ aliases FKeyTransaction (128), so both names cast to the same number.
        /// </summary>
        FKeyTransaction_ = FKeyTransaction,
        /// <summary>
        /// The flt_ members take 129 to 138 in declaration order, each its own value.
        /// </summary>
        flt_Empty = 129,
        flt_InvoiceFID = 130,
        flt_PaymentFID = 131,
        flt_PmtCondDiscountBaseAmount = 132,
        flt_PmtCondDiscountPercent = 133,
        flt_PmtCondDueDateOffsetInDaysByClient = 134,
        flt_PmtCondDueDateOffsetInDaysBySupplier = 135,
        flt_PmtCondVATPaymentConditionID = 136,
        flt_PostingAccountFID = 137,
        flt_PostingID = 138,
        /// <summary>
        /// FreeCode aliases freeCode (18).
        /// </summary>
        FreeCode = freeCode,
        FromTransactionFID = 139,
        FxRate = 140,
        GLACCOUNTID = 141,
        HistoFID = 142,
        ID = 143,
        /// <summary>
        /// Index (144) and its alias index are separate from postingIndex (22), which PostingIndex
        /// aliases. originalPostingIndex (177) and splitIndex (268) are separate too.
        /// </summary>
        Index = 144,
        index = Index,
        Invisible = 145,
        Invoice = 146,
        /// <summary>
        /// INVOICE aliases Invoice (146). InvoiceFID aliases the attributed invoiceFID (2), while
        /// InvoiceID (149) and InvoiceNum (152) are separate values.
        /// </summary>
        INVOICE = Invoice,
        InvoiceCurrencyUnit = 147,
        InvoiceFID = invoiceFID,
        InvoiceFlowID = 148,
        InvoiceID = 149,
        InvoiceIdentifier = 150,
        INVOICEITEMID = 151,
        InvoiceNum = 152,
        InvoiceRowRef = 153,
        IsAutomaticEntry = 154,
        IsCash = 155,
        IsCredit = 156,
        IsCreditMgtReminderSent = 157,
        /// <summary>
        /// IsDebit and ISDEBIT alias isDebit (19), IsInclusive aliases isInclusive (20) and
        /// IsInvisible aliases isInvisible (21). FIsDebit, FIsInvisible and Invisible are separate
        /// values.
        /// </summary>
        IsDebit = isDebit,
        ISDEBIT = isDebit,
        IsInclusive = isInclusive,
        IsInvisible = isInvisible,
        ISO20022FID = 158,
        IsVATOnTurnoverSync = 159,
        IsVisibleOnCostCenter = 160,
        ItemDescription = 161,
        ItemFID = 162,
        JournalNumber = 163,
        LineNum = 164,
        LineNumber = 165,
        LINK_ID = 166,
        LocalCredit = 167,
        LocalDebit = 168,
        MatchingID = 169,
        Mirrored = 170,
        ModifyDate = 171,
        Multiplicator = 172,
        OpenItem = 173,
        ORDER = 174,
        OrderNr = 175,
        Ordinality = 176,
        originalPostingIndex = 177,
        OtherAccountFID = 178,
        OtherAccountSubLedger = 179,
        OtherDANo = 180,
        Paid = 181,
        Party = 182,
        PartyBankRef = 183,
        PartyFID = 184,
        PartyRowRef = 185,
        Payment = 186,
        PaymentID = 187,
        PaymentMethod = 188,
        PaymentMethodFID = 189,
        PaymentPersonFID = 190,
        PaymentStateFID = 191,
        PaymentTransactionTypeFID = 192,
        pfaccountFID = 193,
        pfcurrRate = 194,
        pfdocNum = 195,
        pffreeInvoiceNum = 196,
        pffreePartyNum = 197,
        pfinvoiceFID = 198,
        pfinvoiceNum = 199,
        pfisDebit = 200,
        pfpartyFID = 201,
        pfpartyNum = 202,
        pfpaymentCondFID = 203,
        pfperiodFID = 204,
        pfpersonRoleFID = 205,
        pftext = 206,
        pfvatFID = 207,
        PKey = 208,
        position = 209,
        /// <summary>
        /// POSITION aliases position (209).
        /// </summary>
        POSITION = position,
        postingAccountID = 210,
        PostingAccountRef = 211,
        postingAmount = 212,
        PostingBaseNumberRef = 213,
        PostingCostCenter = 214,
        PostingCurrencyRef = 215,
        PostingCurrencyValue = 216,
        PostingDate = 217,
        PostingDebitCredit = 218,
        postingDocTransID = 219,
        PostingDocumentRef = 220,
        PostingExchangeRate = 221,
        PostingGuid = 222,
        /// <summary>
        /// PostingID aliases postingID (0) and PostingIndex aliases postingIndex (22); PostingGuid
        /// (222) is separate.
        /// </summary>
        PostingID = postingID,
        PostingIndex = postingIndex,
        PostingJournalTransactionRef = 223,
        PostingPeriodRef = 224,
        PostingSecondaryCostCenter = 225,
        PostingSerialStr = 226,
        PostingSystemPeriodRef = 227,
        PostingText = 228,
        /// <summary>
        /// postingText aliases PostingText (228), which is separate from text (17), the value that
        /// Text and TEXT alias. Casting one to int gives 228, the other 17.
        /// </summary>
        postingText = PostingText,
        PostingType = 229,
        /// <summary>
        /// postingType aliases PostingType (229), PostingTypeFID aliases postingTypeFID (9), and
        /// PostingTypeID is 230, so the three differ.
        /// </summary>
        postingType = PostingType,
        PostingTypeFID = postingTypeFID,
        PostingTypeID = 230,
        PostingValue = 231,
        postingVatClassRef = 232,
        PostingVatCodeRef = 233,
        PostingVatValue = 234,
        ProcessingState = 235,
        psExchangeRate = 236,
        psFromAmount = 237,
        psFromCurrencyFID = 238,
        psGuid = 239,
        psPaymentFID = 240,
        pstg_GUID = 241,
        pstg_linked = 242,
        /// <summary>
        /// The pstngf_ members take 243 to 252, each its own value.
        /// </summary>
        pstngf_accountFID = 243,
        pstngf_amount = 244,
        pstngf_fcAmount = 245,
        pstngf_fcVATAmount = 246,
        pstngf_idx = 247,
        pstngf_rate = 248,
        pstngf_type = 249,
        pstngf_vatAmount = 250,
        pstngf_vatDivisor = 251,
        pstngf_vatRate = 252,
        psToAmount = 253,
        psToCurrencyFID = 254,
        psTransactionDate = 255,
        PSTTypeFID = 256,
        Quantity = 257,
        QuantityNeg = 258,
        QuantityPos = 259,
        /// <summary>
        /// quote (260) and rate (261) are separate from vatQuote (16) and exchangeRate (12).
        /// </summary>
        quote = 260,
        rate = 261,
        RefFID = 262,
        RefType = 263,
        ReversalPaymentRequest = 264,
        roundingDiff = 265,
        SelectKeyCatalogAccount = 266,
        SortOrderOnDocument = 267,
        splitIndex = 268,
        SYSINFO = 269,
        SystemPosting = 270,
        TaxAmount = 271,
        TaxAmountForeign = 272,
        TaxCode = 273,
        TaxCodeFID = 274,
        TaxDutyCode = 275,
        TaxLocal = 276,
        TaxQuota = 277,
        TaxRate = 278,
        Text = text,
        TEXT = text,
        Text1 = 279,
        TPO_INVOICEFID = 280,
        TPO_PIECEFID = 281,
        TPO_REPORTING = 282,
        TPO_ROWID = 283,
        TPO_SHOWINACC = 284,
        tPOST_Account = 285,
        tPOST_BaseVat_Amount = 286,
        tPOST_BaseVat_BaseAmount = 287,
        tPOST_BaseVat_ID = 288,
        tPOST_PostingType = 289,
        tPOST_Vat_Amount = 290,
        tPOST_Vat_BaseAmount = 291,
        tPOST_Vat_ID = 292,
        tPOST_Vat_Quote = 293,
        tPOST_Vat_Rate = 294,
        Transaction = 295,
        Transaction_ID = 296,
        /// <summary>
        /// TRANSACTION_ID and TransactionID alias Transaction_ID (296), and TransactionFID and
        /// tzTransactionFID alias transactionFID (1). transactionGUID aliases TransactionGuid
        /// (297).
        /// </summary>
        TRANSACTION_ID = Transaction_ID,
        TransactionFID = transactionFID,
        TransactionGuid = 297,
        transactionGUID = TransactionGuid,
        TransactionID = Transaction_ID,
        TransDoubleTag = 298,
        TransTag = 299,
        TurnoverCoefficient = 300,
        /// <summary>
        /// The TZ_PO_ members take 301 to 310, and none of them is an alias.
        /// </summary>
        TZ_PO_AMOUNT = 301,
        TZ_PO_AMOUNT_BALANCE = 302,
        TZ_PO_DEBIT = 303,
        TZ_PO_FID_ACCOUNT = 304,
        TZ_PO_FID_VAT = 305,
        TZ_PO_FID_VAT_ACCOUNT = 306,
        TZ_PO_FID_VAT_ACQUISITION_ACCOUNT = 307,
        TZ_PO_TEXT = 308,
        TZ_PO_TR_GUID = 309,
        TZ_PO_TYPE = 310,
        /// <summary>
        /// tzAccountFID aliases accountFID (3), like AccountFID.
        /// </summary>
        tzAccountFID = accountFID,
        tzCredit = 311,
        tzDebit = Debit,
        tzOrd = 312,
        /// <summary>
        /// The TzPostingFilter_ members take 313 to 325, each its own value.
        /// </summary>
        TzPostingFilter_ACC_NUMBER = 313,
        TzPostingFilter_CONTAINS_VAT = 314,
        TzPostingFilter_EXCHANGE_RATE = 315,
        TzPostingFilter_GROSS_AMOUNT = 316,
        TzPostingFilter_InvoiceID = 317,
        TzPostingFilter_LOCKED = 318,
        TzPostingFilter_NET_AMOUNT = 319,
        TzPostingFilter_POSITION_TYPE = 320,
        TzPostingFilter_RATE = 321,
        TzPostingFilter_RATE2 = 322,
        TzPostingFilter_ReconcileState = 323,
        TzPostingFilter_TAX = 324,
        TzPostingFilter_VAT = 325,
        /// <summary>
        /// tzTransactionFID, tzVATAccountFID, tzVATFID and tzVATPercent alias transactionFID (1),
        /// vatAccountFID (7), vatFID (6) and vatPercent (15).
        /// </summary>
        tzTransactionFID = transactionFID,
        tzVATAccountFID = vatAccountFID,
        tzVATFID = vatFID,
        tzVATPercent = vatPercent,
        UnitPrice = 326,
        Units = 327,
        /// <summary>
        /// ValueDate (328), valuta (330) and ValutaDatum (331) are three separate values.
        /// </summary>
        ValueDate = 328,
        ValueIsBooking = 329,
        valuta = 330,
        ValutaDatum = 331,
        VarSymbol = 332,
        /// <summary>
        /// VAT aliases Vat (333), which differs from vatFID (6). VATFID and VatFID alias vatFID,
        /// while vatCodeFID (337) and VatID (339) are separate.
        /// </summary>
        Vat = 333,
        VAT = Vat,
        /// <summary>
        /// VatAccountFID and VatAcquisitionAccountFID alias the attributed values 7 and 8.
        /// </summary>
        VatAccountFID = vatAccountFID,
        VatAcquisitionAccountFID = vatAcquisitionAccountFID,
        /// <summary>
        /// VatAmount and VATAmount alias vatAmount (13). vatAmountFC (334) and VATAmountSC (335)
        /// are separate from vatFcAmount (14).
        /// </summary>
        VatAmount = vatAmount,
        VATAmount = vatAmount,
        vatAmountFC = 334,
        VATAmountSC = 335,
        VatBase = 336,
        vatCodeFID = 337,
        vatContraInvoiceFID = 338,
        VatFCAmount = vatFcAmount,
        VatFcAmount = vatFcAmount,
        VATFID = vatFID,
        VatFID = vatFID,
        VatID = 339,
        vatInvoiceFID = 340,
        vatMethod = 341,
        /// <summary>
        /// VATPercent and VatPercent alias vatPercent (15), and VATQuote and VatQuote alias
        /// vatQuote (16); vatRate (342) is separate.
        /// </summary>
        VATPercent = vatPercent,
        VatPercent = vatPercent,
        VATQuote = vatQuote,
        VatQuote = vatQuote,
        vatRate = 342,
        vatValue = 343,
        /// <summary>
        /// Visible (344) is the highest value and is unrelated to isInvisible (21) and Invisible
        /// (145).
        /// </summary>
        Visible = 344,
    };
}

/*
 * Maps the columns of several tables onto enums: a TzSetupTable attribute binds each map to a
 * TzTable, and in the base maps each column is a member carrying a TzField with its column string
 * and type, plus optional join, description, localization, export or security markers. Members
 * without an explicit value count up from 0 in declaration order, so the column members come first
 * and the explicit numbers that follow start above them. After the columns come alias members,
 * which share an earlier member's value, and bare numbered members, which carry no attributes;
 * attributes belong to a declaration, so an alias never inherits its target's markers. Maps whose
 * TzSetupTable has a second argument of true read columns of other tables through TzReference,
 * starting from a join field of the base map for the same table, and some chain through another
 * such map. Three enums carry no TzSetupTable: two plain value lists and one list of string
 * aliases for transaction columns.
 */
using IxtaVik;
using IxtaVik.Encryption;

namespace IxtaVik {
    /// <summary>
    /// Every member of this map carries its own TzField and none is an alias: the nine implicit
    /// members take 0 (tenantId) to 8 (db), and GUID through serverGUID take the explicit numbers 9
    /// to 17.
    /// </summary>
    [TzSetupTable(TzTable.TemplateClient)]
    public enum TzTemplateClientFilter
    {
        [TzField("tenantId", TzFieldType.Guid)] 
        tenantId,
        [TzField("code", TzFieldType.String, 0, 10)] 
        code,
        [TzField("name", TzFieldType.String, 1, 100)] 
        name,
        [TzField("clientGUID", TzFieldType.Guid)] 
        clientGUID,
        [TzField("fiscalYearFrom", TzFieldType.Date)] 
        fiscalYearFrom,
        [TzField("fiscalYearUntil", TzFieldType.Date)] 
        fiscalYearUntil,
        [TzField("isDBClient", TzFieldType.False)] 
        isDBClient,
        [TzField("xmlClient", TzFieldType.String)] 
        xmlClient,
        /// <summary>
        /// The member is named db while its column string is dbID, so a lookup by member name and a
        /// lookup by the attribute's string use different spellings for the same column.
        /// </summary>
        [TzField("dbID", TzFieldType.String)] 
        db,
        /// <summary>
        /// The explicit 9 is exactly what the implicit count would give after db at 8, so inserting
        /// a member above this line without renumbering pushes db to 9 and makes it share a value
        /// with GUID.
        /// </summary>
        [TzField("GUID", TzFieldType.Guid)]
        GUID = 9,
        [TzField("clientId", TzFieldType.String)]
        clientId = 10,
        [TzField("createFromTemplate", TzFieldType.False)]
        createFromTemplate = 11,
        [TzField("description", TzFieldType.String)]
        description = 12,
        [TzField("firstDate", TzFieldType.Date)]
        firstDate = 13,
        [TzField("jsonConfig", TzFieldType.String)]
        jsonConfig = 14,
        [TzField("jsonTemplate", TzFieldType.String)]
        jsonTemplate = 15,
        [TzField("lastDate", TzFieldType.Date)]
        lastDate = 16,
        [TzField("serverGUID", TzFieldType.Guid)]
        serverGUID = 17,
    }
    /// <summary>
    /// The five column members take 0 to 4 (templateID 0, transactionTypeFID 1, clientFID 2, code
    /// 3, description 4); later names either alias one of them or take their own numbers 7, 9 and
    /// 11 with no column behind them.
    /// </summary>
    [TzSetupTable(TzTable.Template)]
    public enum TzTemplateFilter
    {
        [TzField("templateID", TzFieldType.Guid)] 
        templateID,
        [TzCoincedenceField] 
        [TzField("transactionTypeFID", TzFieldType.Integer1m)] 
        transactionTypeFID,
        /// <summary>
        /// clientFID joins TzClientFilter.clientID with TzRemoveConstraint.Auto, and
        /// TzTemplateRecordFrnFilter reads this member through a record's templateFID to give the
        /// record's client.
        /// </summary>
        [TzCoincedenceField] 
        [TzField("clientFID", TzFieldType.Integer1m)] 
        [TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
        clientFID,
        [TzCoincedenceField] 
        [TzField("code", TzFieldType.String, 1, 22)] 
        code,
        [TzField("description", TzFieldType.String, 0, 128)] 
        description,
        /// <summary>
        /// Client and ClientID both equal clientFID (2), but only clientFID itself carries the
        /// TzField, TzJoin and TzCoincedenceField markers.
        /// </summary>
        Client = clientFID,
        ClientID = clientFID,
        Code = code,
        CompactCaption = 7,
        Description = description,
        /// <summary>
        /// Guid aliases templateID, so it is 0, the same value as default(TzTemplateFilter).
        /// </summary>
        Guid = templateID,
        MdType = 9,
        /// <summary>
        /// Name and Code both alias code (3), so the value 3 has three names here, and converting
        /// the value back to a name may yield any one of them.
        /// </summary>
        Name = code,
        RecNum = 11,
        TransactionTypeFID = transactionTypeFID,
        Type = transactionTypeFID,
    }
    /// <summary>
    /// The seven column members take 0 (templateRecordID) to 6 (actionID) and are followed only by
    /// aliases, so no value in this map exceeds 6.
    /// </summary>
    [TzSetupTable(TzTable.TemplateRecord)]
    public enum TzTemplateRecordFilter {
        [TzField("templateRecordID",TzFieldType.Guid)]
        templateRecordID,
        /// <summary>
        /// templateFID is the only member of this map with TzExportField(AlwaysExportable); it
        /// joins TzTemplateFilter.templateID, and both references in TzTemplateRecordFrnFilter
        /// start from it.
        /// </summary>
        [TzExportField(TzExportFieldKind.AlwaysExportable)]
        [TzCoincedenceField]
        [TzField("templateFID",TzFieldType.Guid)]
        [TzJoin(TzTemplateFilter.templateID, TzRemoveConstraint.Auto)] 
        templateFID,
        [TzField("sessionIndex",TzFieldType.Integer1m)] 
        sessionIndex,
        /// <summary>
        /// templateFID and orderID are the two members marked TzCoincedenceField in this map.
        /// </summary>
        [TzCoincedenceField]
        [TzField("orderID", TzFieldType.Integer1m)] 
        orderID,
        [TzField("controlID",TzFieldType.Integer1m)] 
        controlID,
        [TzField("controlValue", TzFieldType.String, 1, 128)] 
        controlValue,
        [TzField("actionID",TzFieldType.Integer1m)] 
        actionID,
        OrderID = orderID,
        TemplateFID = templateFID,
        /// <summary>
        /// TemplateFID and TemplateGuid both resolve to templateFID (1), the Guid-typed link to the
        /// template.
        /// </summary>
        TemplateGuid = templateFID,
    }
    /// <summary>
    /// Second map for the template-record table: each member is a TzReference that starts at
    /// TzTemplateRecordFilter.templateFID, whose join leads into TzTemplateFilter, and names a
    /// column there.
    /// </summary>
    [TzSetupTable(TzTable.TemplateRecord, true)]
    public enum TzTemplateRecordFrnFilter
    {
        /// <summary>
        /// The value comes from the template's clientFID, which itself joins
        /// TzClientFilter.clientID, so a record reaches its client in two hops: record to template,
        /// template to client.
        /// </summary>
        [TzReference("clientFID", TzTemplateRecordFilter.templateFID, TzTemplateFilter.clientFID)] 
        clientFID,
        /// <summary>
        /// tempalteTypeFID reads TzTemplateFilter.transactionTypeFID; TransactionTypeFID below
        /// resolves to it at value 1.
        /// </summary>
        [TzReference("tempalteTypeFID", TzTemplateRecordFilter.templateFID, TzTemplateFilter.transactionTypeFID)] 
        tempalteTypeFID,
        TransactionTypeFID = tempalteTypeFID,
    }
    /// <summary>
    /// The six column members take 0 (templateSettingsID) to 5 (body), and every later name aliases
    /// one of them, so this map has only those six values.
    /// </summary>
    [TzSetupTable(TzTable.TemplateSettings)]
    public enum TzTemplateSettingsFilter
    {
        [TzField("templateSettingsID", TzFieldType.Guid)] 
        templateSettingsID,
        /// <summary>
        /// userFID joins TzUserAccountFilter.userID, the first member (0) of that map, with
        /// TzRemoveConstraint.Auto.
        /// </summary>
        [TzField("userFID", TzFieldType.Integer1m)] 
        [TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Auto)]
        userFID,
        /// <summary>
        /// clientFID and name are the members marked TzCoincedenceField here; clientFID also joins
        /// TzClientFilter.clientID.
        /// </summary>
        [TzCoincedenceField]
        [TzField("clientFID", TzFieldType.Integer1m)] 
        [TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
        clientFID,
        [TzField("typeFID", TzFieldType.Integer0)] 
        typeFID,
        [TzCoincedenceField]
        [TzField("name", TzFieldType.String, 1, 128)] 
        name,
        [TzField("body", TzFieldType.String)] 
        body,
        // The other spellings the code uses for these fields.
        GUID = templateSettingsID,
        ID = templateSettingsID,
        UserFID = userFID,
        ClientFID = clientFID,
        Type = typeFID,
        TypeFID = typeFID,
        SetType = typeFID,
        settingsType = typeFID,
        Name = name,
        TemplateName = name,
        Body = body,
        Data = body,
        BlobData = body,
        transactionXml = body,
        /// <summary>
        /// usergroupID and userID both resolve to userFID (1), so they name the same column as
        /// UserFID.
        /// </summary>
        usergroupID = userFID,
        userID = userFID,
    }
    /// <summary>
    /// Four members valued 0 to 3; the two settings strings carry EncryptedField whose unqualified
    /// argument binds to this enum's own clientFID (1), because inside an enum body a simple name
    /// resolves to that enum's members.
    /// </summary>
    [TzSetupTable(TzTable.TestTable1)]
    public enum TzTestTable1Filter {
        [TzField("testTable1ID", TzFieldType.Integer1m)] 
        testTable1ID,
        [TzField("clientFID", TzFieldType.Integer1m)] 
        clientFID,
        [TzField("settingsField1", TzFieldType.String)]
        [EncryptedField(clientFID)]
        settingsField1,
        [TzField("settingsField2", TzFieldType.String)]
        [EncryptedField(clientFID)]
        settingsField2,
    }
    /// <summary>
    /// Same layout and values as TzTestTable1Filter but bound to TzTable.TestTable2; here
    /// EncryptedField(clientFID) means TzTestTable2Filter.clientFID, a different enum type with the
    /// same value 1.
    /// </summary>
    [TzSetupTable(TzTable.TestTable2)]
    public enum TzTestTable2Filter {
        [TzField("testTable2ID", TzFieldType.Integer1m)] 
        testTable2ID,
        [TzField("clientFID", TzFieldType.Integer1m)] 
        clientFID,
        [TzField("settingsField1", TzFieldType.String)]
        [EncryptedField(clientFID)]
        settingsField1,
        [TzField("settingsField2", TzFieldType.String)]
        [EncryptedField(clientFID)]
        settingsField2,
    }
    /// <summary>
    /// None is 0 and the implicit members run up to RecurrentTransaction at 15, so the explicit
    /// numbers 16 to 23 continue without a gap or a repeat; this enum carries no table attribute.
    /// </summary>
    public enum TzTransactionEditorType
    {
        None,
        SimpleTransaction,
        CompoundTransaction,
        MoneyTransaction,
        SalesInvoice,
        PurchaseInvoice,
        DebitNote,
        CreditNote,
        DebtorPayment,
        CreditorPayment,
        DebtorPaymentRun,
        CreditorPaymentRun,
        PaymentESR,
        DebtorPrepayment,
        CreditorPrepayment,
        RecurrentTransaction,
        AkIncomingPayment = 16,
        AkOutgoingPayment = 17,
        teIPartPayment = 18,
        teIPartPaymentCreditor = 19,
        teIReminderPayment = 20,
        teISinglePayment = 21,
        teISinglePaymentCreditor = 22,
        Voucher = 23,
    }
    /// <summary>
    /// The seventeen column members take 0 (transactionID) to 16 (deletionPosition), each with a
    /// TzDescription marked requiered or optional; the tail from All = 17 to VoucherNo = 112 holds
    /// aliases of those columns, aliases of other tail names, and bare numbers.
    /// </summary>
    [TzSetupTable(TzTable.Transaction)]
    public enum TzTransactionFilter {
        /// <summary>
        /// transactionID joins three tables at once, and because the targets belong to three
        /// different enum types they are boxed into one object[] argument; TzTransactionFrnFilter
        /// reads invoiceNum, freeInvoiceNum and personRoleFID through this member.
        /// </summary>
        [TzDescription("Transaction unique identifier", TzRequieredState.requiered)]
        [TzField("transactionID", TzFieldType.Guid)]
        [TzJoin(new object[] {TzInvoiceFilter.invoiceID,TzPaymentFilter.paymentID,TzPaymentRunFilter.paymentRunID})]
        transactionID,
        /// <summary>
        /// fiscalYearFID joins TzFiscalYearFilter.fiscalYearID and is the only member here with
        /// TzExportField(AutoExportable); five of the ten TzReference members in
        /// TzTransactionFrnFilter start from it.
        /// </summary>
        [TzDescription("Link to fiscal year", TzRequieredState.optional)]
        [TzExportField(TzExportFieldKind.AutoExportable)]
        [TzField("fiscalYearFID", TzFieldType.Integer1m)]
        [TzJoin(TzFiscalYearFilter.fiscalYearID)]
        fiscalYearFID,
        /// <summary>
        /// The numbers in this description match TzTransactionType, where None is 0 and Simple,
        /// Compound, Invoice and Payment are 1 to 4.
        /// </summary>
        [TzDescription("Type of transaction(Simple = 1, Compound = 2, Invoice = 3, Payment = 4)", TzRequieredState.requiered)]
        [TzField("transactionTypeFID", TzFieldType.Integer0)]     
        transactionTypeFID,
        /// <summary>
        /// userFID and creatorFID both join TzUserAccountFilter.userID with
        /// TzRemoveConstraint.Resolve and both carry TzTransactionUserValidationInfo; the second
        /// map reads userName through the first and creatorName through the second.
        /// </summary>
        [TzDescription("Link to user which edit transaction last time", TzRequieredState.optional)]
        [TzField("userFID", TzFieldType.Integer1m)]
        [TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
        [TzTransactionUserValidationInfo]
        userFID,
        [TzDescription("Link to user which created transaction", TzRequieredState.optional)]
        [TzField("creatorFID", TzFieldType.Integer1m)]
        [TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
        [TzTransactionUserValidationInfo]
        creatorFID,
        /// <summary>
        /// docNum, docDate and barCode are the only members here with TzLocalization, each given an
        /// id and a default caption.
        /// </summary>
        [TzLocalization(34601, "Doc#")]
        [TzDescription("Transaction document number", TzRequieredState.requiered)]
        [TzField("docNum", TzFieldType.Integer1m)]
        docNum,
        [TzDescription("Transaction Document Type", TzRequieredState.optional)]
        [TzField("docType", TzFieldType.String, 0, 2)]
        docType,
        /// <summary>
        /// The argument is an unqualified docDate, which inside the enum body names this very
        /// member (7), so the attribute points at its own column.
        /// </summary>
        [TzLocalization(34602, "Doc. date")]
        [TzDescription("Date of transaction", TzRequieredState.requiered)]
        [TzXmlDateReplaceField(docDate)]
        [TzField("docDate", TzFieldType.Date)]
        docDate,
        /// <summary>
        /// modifyDate and creationDate are the two DateTime columns and both carry
        /// TzDateFieldIncrease(false); docDate is Date-typed and has no such marker.
        /// </summary>
        [TzDescription("Date of last transaction modifying", TzRequieredState.optional)]
        [TzField("modifyDate", TzFieldType.DateTime)]
        [TzDateFieldIncrease(false)]
        modifyDate,
        [TzDescription("Date of transaction creation", TzRequieredState.optional)]
        [TzField("creationDate", TzFieldType.DateTime)]
        [TzDateFieldIncrease(false)]
        creationDate,
        [TzDescription("Shows is transaction confirmed (true = 1) Used for Payment Run", TzRequieredState.optional)]
        [TzField("isConfirmed", TzFieldType.True)]     
        isConfirmed,
        [TzDescription("Shows is transaction deleted (true = 1) or modified", TzRequieredState.optional)]
        [TzField("isDeleted", TzFieldType.False)]     
        isDeleted,
        /// <summary>
        /// barCode is the only member here marked TzAnonymizedField; its aliases Barcode and
        /// BarCode share the value 12 but not that marker.
        /// </summary>
        [TzLocalization(46571, "Bar Code")]
        [TzAnonymizedField]
        [TzDescription("Transaction barcode", TzRequieredState.optional)]
        [TzField("barCode", TzFieldType.String, 0, 64)]
        barCode,
        [TzDescription("Whether transaction is linked to document in DMS", TzRequieredState.optional)]
        [TzField("hasDocument", TzFieldType.False)]     
        hasDocument,
        [TzDescription("RawId from camt file or other sources", TzRequieredState.requiered)]
        [TzField("rawId", TzFieldType.String, 0, 32)]
        rawId,
        [TzDescription("position in posting stream when element was created", TzRequieredState.requiered)]
        [TzField("creationPosition",TzFieldType.Integer1m)]
        creationPosition,
        [TzDescription("position in posting stream when element was deleted", TzRequieredState.requiered)]
        [TzField("deletionPosition",TzFieldType.Integer1m)]
        deletionPosition,
        /// <summary>
        /// From here on a name either aliases a member above or takes a number from 17 upward; a
        /// bare number carries no TzField, so it has no column behind it in this map.
        /// </summary>
        All = 17,
        AnalitID = 18,
        APPROVED_USER_ID = 19,
        ATFID = 20,
        Barcode = barCode,
        BarCode = barCode,
        bookingFiscalYearFID = 21,
        Category = 22,
        CrDate = 23,
        CreateDate = 24,
        createSource = 25,
        CREATING_DATETIME = 26,
        Date = 27,
        Deleted = 28,
        /// <summary>
        /// DELETED aliases the bare Deleted (28), not the isDeleted column (11); IsDeleted further
        /// down is the alias that reaches the column.
        /// </summary>
        DELETED = Deleted,
        DeleteDate = 29,
        DeleteUserID = 30,
        DIDRAFT = 31,
        DOC_DATE = docDate,
        DOC_NUMBER = 32,
        DocDate = docDate,
        DOCDATE = docDate,
        DocFID = 33,
        DocNum = docNum,
        DOCNUM = docNum,
        DocType = docType,
        documentNumber = 34,
        EditorType = 35,
        Empty = 36,
        EntitlementEndDate = 37,
        EntryDate = 38,
        EntryFiscalYearID = 39,
        EntryUser = 40,
        FID = 41,
        fid_Currency = 42,
        Fid_UserCode1 = 43,
        fidDocDate = 44,
        fidFiscalYearID = 45,
        fidInvoiceFID = 46,
        fidNumRangeFID = 47,
        fidRecalc = 48,
        FIndustrySpeciality = 49,
        FiscalYear = 50,
        /// <summary>
        /// FiscalYearFID, FiscalyearFID and FISCALYEARFID all resolve to the fiscalYearFID column
        /// (1), while FiscalYearID (51) and its alias FiscalyearID are a separate bare value.
        /// </summary>
        FiscalYearFID = fiscalYearFID,
        FiscalyearFID = fiscalYearFID,
        FISCALYEARFID = fiscalYearFID,
        FiscalYearID = 51,
        FiscalyearID = FiscalYearID,
        FK_Type = 52,
        FKeyDocGroup = 53,
        FKeyDocRule = 54,
        FKeyFiscalYear = 55,
        FY_ID = 56,
        FYearFID = 57,
        /// <summary>
        /// Guid and GUID share the bare value 58 and do not reach transactionID (0); TransactionID,
        /// Transaction_ID and tzTransactionID are the aliases that do.
        /// </summary>
        Guid = 58,
        GUID = Guid,
        HasAttachment = 59,
        ID = 60,
        InvoiceFID = 61,
        IsAttachment = 62,
        IsClosed = 63,
        IsConfirmed = isConfirmed,
        IsDeleted = isDeleted,
        IsVatTransaction = 64,
        JobEachLine = 65,
        LockStatus = 66,
        LogDate = 67,
        LogEntry = 68,
        MANDATOR_USER_ID = 69,
        MdRangeID = 70,
        ModDate = 71,
        MODIFY_DATETIME = 72,
        ModifyDate = modifyDate,
        Number = 73,
        OrderConnectCode = 74,
        PartyFID = 75,
        PeriodDate = 76,
        PKey = 77,
        Position = 78,
        POSITION = Position,
        POSITION_UNDELETED = 79,
        PostingDate = 80,
        Processed = 81,
        RawID = rawId,
        RecNumPost = 82,
        RevBalance = 83,
        RevRecord = 84,
        SoapID_String = 85,
        SourceFormLocked = 86,
        TaxDutyCode = 87,
        Time = 88,
        ToBeCloned = 89,
        trans_typeFID = 90,
        Transaction_ID = transactionID,
        TRANSACTION_TYPE_ID = 91,
        TransactionDate = 92,
        transactionDate = TransactionDate,
        transactionDocGrID = 93,
        TransactionGuid = 94,
        transactionGUID = TransactionGuid,
        TransactionID = transactionID,
        transactionIsPRO = 95,
        TransactionNumber = 96,
        TransactionType = 97,
        transactionType = TransactionType,
        TransactionTypeFID = transactionTypeFID,
        /// <summary>
        /// TransactionTypeID resolves to TRANSACTION_TYPE_ID (91), not to the transactionTypeFID
        /// column (2); only TransactionTypeFID reaches that column.
        /// </summary>
        TransactionTypeID = TRANSACTION_TYPE_ID,
        tt_fy_number = 98,
        Type = 99,
        TYPE = Type,
        TZ_GLOBAL_UID = 100,
        TZ_TR_DOC_DATE = 101,
        TZ_TR_STATUS = 102,
        tzTransactionID = transactionID,
        UPDATEDATE = 103,
        UPDATEUSERFID = 104,
        UserFID = userFID,
        ValidationFlag = 105,
        Value = 106,
        valueDate = 107,
        Valuta = 108,
        vatTransActive = 109,
        vatTransConv = 110,
        Version = 111,
        VoucherNo = 112,
    }
    /// <summary>
    /// Ten TzReference members walk from a TzTransactionFilter link field into the joined table;
    /// the TzField entries after them bind a TzCriteriaFilter for the first four and pass false for
    /// the next twenty-four. Column members run 0 (clientFID) to 37 (hasFYRights), and the tail
    /// resumes at 38.
    /// </summary>
    [TzSetupTable(TzTable.Transaction, true)]
    public enum TzTransactionFrnFilter
    {
        /// <summary>
        /// clientFID goes from fiscalYearFID to TzFiscalYearFilter.clientFID, so a transaction's
        /// client is the client of its fiscal year; TzTransactionLinkFrnFilter builds on this
        /// member for both ends of a link.
        /// </summary>
        [TzReference("clientFID", TzTransactionFilter.fiscalYearFID, TzFiscalYearFilter.clientFID)]
        clientFID,
        /// <summary>
        /// clientGUID and clientName read members of TzFiscalYearFrnFilter rather than of
        /// TzFiscalYearFilter itself, so the lookup lands on another second map instead of a base
        /// column.
        /// </summary>
        [TzReference("clientGUID", TzTransactionFilter.fiscalYearFID, TzFiscalYearFrnFilter.clientGUID)]
        clientGUID,
        [TzReference("clientName", TzTransactionFilter.fiscalYearFID, TzFiscalYearFrnFilter.clientName)]
        clientName,
        [TzReference("fiscalYearName", TzTransactionFilter.fiscalYearFID, TzFiscalYearFilter.name)]
        fiscalYearName,
        /// <summary>
        /// userName and creatorName are the two members marked TzValidationField, and their link
        /// fields userFID and creatorFID are the two carrying TzTransactionUserValidationInfo.
        /// </summary>
        [TzValidationField]
        [TzReference("userName", TzTransactionFilter.userFID, TzUserAccountFilter.name)]
        [TzDescription("Name of linked user", TzRequieredState.optional)]
        userName,
        /// <summary>
        /// creatorName follows creatorFID, so it returns the name of the user who created the
        /// transaction rather than the last editor.
        /// </summary>
        [TzValidationField]
        [TzReference("creatorName", TzTransactionFilter.creatorFID, TzUserAccountFilter.name)]
        [TzDescription("Name of user who created transaction", TzRequieredState.optional)]
        creatorName,
        /// <summary>
        /// numRangeFID reads the fiscal year's defDocumentNumberFID, so its name differs from the
        /// column it comes from.
        /// </summary>
        [TzReference("numRangeFID", TzTransactionFilter.fiscalYearFID, TzFiscalYearFilter.defDocumentNumberFID)]
        numRangeFID,
        /// <summary>
        /// invoiceNum, freeInvoiceNum and personRoleFID start at transactionID, whose join list
        /// includes TzInvoiceFilter.invoiceID, and read columns of that invoice map.
        /// </summary>
        [TzReference("invoiceNum", TzTransactionFilter.transactionID, TzInvoiceFilter.invoiceNum)]
        invoiceNum,
        [TzReference("freeInvoiceNum", TzTransactionFilter.transactionID, TzInvoiceFilter.freeInvoiceNum)]
        freeInvoiceNum,
        [TzReference("personRoleFID", TzTransactionFilter.transactionID, TzInvoiceFilter.personRoleFID)]
        personRoleFID,
        /// <summary>
        /// These four entries take a TzCriteriaFilter member as third argument instead of the two
        /// numbers or the false seen elsewhere.
        /// </summary>
        [TzField("hasAnyDocument", TzFieldType.False, TzCriteriaFilter.transaction_HasAnyDocument)]     
        hasAnyDocument,
        [TzField("anyBarcode", TzFieldType.String, TzCriteriaFilter.transaction_AnyBarcode)]     
        anyBarcode,
        [TzField("hasBackPosting", TzFieldType.False, TzCriteriaFilter.transaction_hasBackPosting)]     
        hasBackPosting,
        [TzField("maxPosition", TzFieldType.Integer0, TzCriteriaFilter.transaction_MaxPosition)]     
        maxPosition,
        /// <summary>
        /// From here to hasFYRights every entry passes false as its third argument, and none
        /// carries a join or a reference.
        /// </summary>
        [TzField("transactionEditorTypeFID", TzFieldType.Integer0, false)]
        transactionEditorTypeFID,
        [TzField("paymentTransactionTypeFID", TzFieldType.Integer0, false)]
        paymentTransactionTypeFID,
        [TzField("warningDocDate", TzFieldType.True, false)]
        warningDocDate,
        [TzField("warningDocNum", TzFieldType.True, false)]
        warningDocNum,
        [TzField("warningDocNumLess", TzFieldType.True, false)]
        warningDocNumLess,
        [TzField("errorZeroPosting", TzFieldType.False, false)]
        errorZeroPosting,
        [TzField("autoSetContraAccount", TzFieldType.True, false)]
        autoSetContraAccount,
        /// <summary>
        /// originalNum is the only false-flagged entry with a TzLocalization.
        /// </summary>
        [TzField("originalNum", TzFieldType.Integer1m, false)]
        [TzLocalization(150334, "Original Doc#")]
        originalNum,
        [TzField("withAdditionalData", TzFieldType.False, false)]
        withAdditionalData,
        [TzField("reportFID", TzFieldType.Guid, false)]
        reportFID,
        [TzField("vatAutoDefault", TzFieldType.True, false)]
        vatAutoDefault,
        /// <summary>
        /// amount (25) through freeCode (33) are the targets of the TzDSStringAlias entries in
        /// TzTransactionStringAliases; document (34) after them is not referenced there.
        /// </summary>
        [TzField("amount", TzFieldType.Decimal0, false)]
        amount,
        [TzField("fcAmount", TzFieldType.Decimal0, false)]
        fcAmount,
        [TzField("exchangeRate", TzFieldType.Decimal1, false)]
        exchangeRate,
        [TzField("debitAccount", TzFieldType.String, false)]
        debitAccount,
        [TzField("creditAccount", TzFieldType.String, false)]
        creditAccount,
        [TzField("vatCode", TzFieldType.String, false)]
        vatCode,
        [TzField("vatRate", TzFieldType.Decimal0, false)]
        vatRate,
        [TzField("text", TzFieldType.String, false)]
        text,
        [TzField("freeCode", TzFieldType.String, false)]
        freeCode,
        [TzField("document", TzFieldType.String, false)]
        document,
        [TzField("isClosedFY", TzFieldType.False, false)]
        isClosedFY,
        [TzField("allowBookClosedFY", TzFieldType.False, false)]
        allowBookClosedFY,
        [TzField("hasFYRights", TzFieldType.False, false)]
        hasFYRights,
        All = 38,
        applyShift = 39,
        Automatic = 40,
        BookAccountNumberCredit = 41,
        BookAccountNumberDebit = 42,
        BookAccountText = 43,
        ClientFID = clientFID,
        ClientID = 44,
        ConsiderTransaction = 45,
        copyOfFiscalYearFID = 46,
        copyOfNumRangeFID = 47,
        DeleteUser = 48,
        DocNumBeforeDuplicate = 49,
        doNotValidate = 50,
        EntryDeskName = 51,
        entryType = 52,
        ExistsChanges = 53,
        externalReference = 54,
        FCRateDebit = 55,
        fidFiscalYearFrnID = 56,
        fidNumRangeFID = 57,
        /// <summary>
        /// In this map FiscalYearFID is a bare 58 with no attribute, unlike
        /// TzTransactionFilter.FiscalYearFID, which aliases the fiscalYearFID column.
        /// </summary>
        FiscalYearFID = 58,
        FiscalYearID = 59,
        FiscalYearNumber = 60,
        FKeyTrnStatus = 61,
        ForeignAmountCredit = 62,
        ForeignAmountDebit = 63,
        ForeignCurrency = 64,
        FRN = 65,
        HasAttachment = 66,
        ID = 67,
        INV_NUM = 68,
        InvoiceFID = 69,
        InvoiceNum = invoiceNum,
        IS_CORRECTIVE_IMPORT = 70,
        IS_FREE_INVOICE = 71,
        IsDeleted = 72,
        LastModifyUser = 73,
        MANDATOR_CLIENT_ID = 74,
        MdRangeID = 75,
        NumRangeID = 76,
        OLD_DOC_NUM = 77,
        orderCopyMode = 78,
        ParentIDAdminTreeM = 79,
        PaymentTransactionType = 80,
        PersonRoleFID = personRoleFID,
        PostingChecked = 81,
        PostTypeName = 82,
        RecNum = 83,
        ReportFID = reportFID,
        ShowHistory = 84,
        SupplierNum = 85,
        teEditorType = 86,
        tfChangeTypeAsAmortization = 87,
        TRANSACTION_SOURCE_TYPE_ID = 88,
        TransactionEditorTypeFID = transactionEditorTypeFID,
        transactionFrnClientRef = 89,
        TransactionPosition = 90,
        /// <summary>
        /// transactionReasonFID resolves to transactionEditorTypeFID and so shares the value 14
        /// with TransactionEditorTypeFID.
        /// </summary>
        transactionReasonFID = transactionEditorTypeFID,
        transactionRef = 92,
        TransType = 93,
        trnsf_eTypeFID = 94,
        TZ_TR_FID_REPORT = 95,
        VatAmountCredit = 96,
        VatAmountDebit = 97,
        WarningDocDate = warningDocDate,
    }
    /// <summary>
    /// Three column members take 0 to 2, the two link columns both joining
    /// TzTransactionFilter.transactionID; after them come bare numbers 3 to 16 and two aliases.
    /// </summary>
    [TzSetupTable(TzTable.TransactionLink)]
    public enum TzTransactionLinkFilter {
        [TzDescription("Transaction link unique identifier", TzRequieredState.requiered)]
        [TzField("transactionLinkID", TzFieldType.Guid)]
        transactionLinkID,
        [TzDescription("Link to origin transaction", TzRequieredState.requiered)]
        [TzField("originTransactionFID", TzFieldType.Guid)]
        [TzJoin(TzTransactionFilter.transactionID, TzRemoveConstraint.Auto)]
        originTransactionFID,
        /// <summary>
        /// Both link columns target the same transactionID, and only this join adds the string
        /// LinkedTran, the one argument that tells the two joins into the same table apart.
        /// </summary>
        [TzDescription("Link to linked transaction", TzRequieredState.requiered)]
        [TzField("linkedTransactionFID", TzFieldType.Guid)]
        [TzJoin(TzTransactionFilter.transactionID, "LinkedTran", TzRemoveConstraint.Auto)]
        linkedTransactionFID,
        All = 3,
        Empty = 4,
        Fid_Transaction = 5,
        Fid_TransactionNext = 6,
        FKeyTransactionSrc = 7,
        FKeyTransactionTrg = 8,
        FromTransactionGuid = 9,
        ID = 10,
        LinkedTransactionFID = linkedTransactionFID,
        OriginTransactionFID = originTransactionFID,
        ReferencedTransactionID = 11,
        ToTransactionGuid = 12,
        /// <summary>
        /// TransactionFID (13) and TransactionID (14) are bare numbers that reach neither link
        /// column; OriginTransactionFID and LinkedTransactionFID are the aliases that do.
        /// </summary>
        TransactionFID = 13,
        TransactionID = 14,
        tslt_tt_GUIDsource = 15,
        tstl_tt_GUIDtarget = 16,
    }
    /// <summary>
    /// Each column is read twice, once through the origin transaction and once through the linked
    /// one, giving the pairs 0/1 for client, 2/3 for fiscal year and 4/5 for document date.
    /// </summary>
    [TzSetupTable(TzTable.TransactionLink, true)]
    public enum TzTransactionLinkFrnFilter
    {
        /// <summary>
        /// The target is TzTransactionFrnFilter.clientFID, itself a reference through
        /// fiscalYearFID, so the value resolves link to origin transaction to fiscal year to
        /// client.
        /// </summary>
        [TzReference("clientFID", TzTransactionLinkFilter.originTransactionFID, TzTransactionFrnFilter.clientFID)]
        clientFID,
        [TzReference("clientFID2", TzTransactionLinkFilter.linkedTransactionFID, TzTransactionFrnFilter.clientFID)]
        clientFID2,
        [TzReference("originFiscalYearFID", TzTransactionLinkFilter.originTransactionFID, TzTransactionFilter.fiscalYearFID)]
        originFiscalYearFID,
        [TzReference("linkedFiscalYearFID", TzTransactionLinkFilter.linkedTransactionFID, TzTransactionFilter.fiscalYearFID)]
        linkedFiscalYearFID,
        [TzReference("originDocDate", TzTransactionLinkFilter.originTransactionFID, TzTransactionFilter.docDate)]
        originDocDate,
        [TzReference("linkedDocDate", TzTransactionLinkFilter.linkedTransactionFID, TzTransactionFilter.docDate)]
        linkedDocDate,
        // The other spellings the server code uses for these members.
        ClientFID = clientFID,
        ClientFID1 = 6,
        DocDate = 7,
        FiscalyearID = 8,
        OtherClientID = 9,
        OtherDocDate = 10,
        OtherFiscalyearID = 11,
        linkedClientFID = 12,
        tslt_fy_numnberSource = 13,
        tslt_fy_numnberTarget = 14,
        /// <summary>
        /// ClientID aliases the alias ClientFID, so it resolves to clientFID (0), not to ClientFID1
        /// (6).
        /// </summary>
        ClientID = ClientFID,
    }
    /// <summary>
    /// Members take 0 (docNum) to 13 (freeCode), and each TzDSStringAlias pairs this enum's own
    /// member with a column member of TzTransactionFilter or TzTransactionFrnFilter and a name
    /// string.
    /// </summary>
    public enum TzTransactionStringAliases
    {
        /// <summary>
        /// The unqualified docNum is this enum's member (0), while TzTransactionFilter.docNum is 5,
        /// so the first two arguments differ in both type and value; only docNum adds a fourth
        /// string.
        /// </summary>
        [TzLocalization(537251, "Doc#")]
        [TzAliasLocName(537250, "DocNum")]
        [TzDSStringAlias(docNum, TzTransactionFilter.docNum, "DocNum", "Dokument - Nr.")]
        docNum,
        [TzLocalization(537253, "Document Date")]
        [TzAliasLocName(537252, "DocDate")]
        [TzDSStringAlias(docDate, TzTransactionFilter.docDate, "DocDate")]
        docDate,
        [TzLocalization(537255, "Barcode")]
        [TzAliasLocName(537254, "BarCode")]
        [TzDSStringAlias(barCode, TzTransactionFilter.barCode, "BarCode")]
        barCode,
        [TzLocalization(537257, "Document Type")]
        [TzAliasLocName(537256, "DocType")]
        [TzDSStringAlias(docType, TzTransactionFilter.docType, "DocType")]
        docType,
        /// <summary>
        /// fiscalYearName is the only alias whose target is a TzReference member,
        /// TzTransactionFrnFilter.fiscalYearName (3), which reads the fiscal year's name.
        /// </summary>
        [TzLocalization(537103, "Current fiscal year name")]
        [TzDSStringAlias(fiscalYearName, TzTransactionFrnFilter.fiscalYearName, "FiscalYearName")]
        [TzAliasLocName(537102, "FiscalYearName")]
        fiscalYearName,
        /// <summary>
        /// From amount on, TzLocalization and TzAliasLocName take a string key instead of a numeric
        /// id, with the same fixed extra strings on every member.
        /// </summary>
        [TzLocalization("Amount", null, "ALD", null)]
        [TzAliasLocName("Amount", "ALN")]
        [TzDSStringAlias(amount, TzTransactionFrnFilter.amount, "Amount")]
        amount,
        [TzLocalization("FcAmount", null, "ALD", null)]
        [TzAliasLocName("FcAmount", "ALN")]
        [TzDSStringAlias(fcAmount, TzTransactionFrnFilter.fcAmount, "FcAmount")]
        fcAmount,
        [TzLocalization("ExchangeRate", null, "ALD", null)]
        [TzAliasLocName("ExchangeRate", "ALN")]
        [TzDSStringAlias(exchangeRate, TzTransactionFrnFilter.exchangeRate, "ExchangeRate")]
        exchangeRate,
        [TzLocalization("DebitAccount", null, "ALD", null)]
        [TzAliasLocName("DebitAccount", "ALN")]
        [TzDSStringAlias(debitAccount, TzTransactionFrnFilter.debitAccount, "DebitAccount")]
        debitAccount,
        [TzLocalization("CreditAccount", null, "ALD", null)]
        [TzAliasLocName("CreditAccount", "ALN")]
        [TzDSStringAlias(creditAccount, TzTransactionFrnFilter.creditAccount, "CreditAccount")]
        creditAccount,
        [TzLocalization("VatCode", null, "ALD", null)]
        [TzAliasLocName("VatCode", "ALN")]
        [TzDSStringAlias(vatCode, TzTransactionFrnFilter.vatCode, "VatCode")]
        vatCode,
        [TzLocalization("VatRate", null, "ALD", null)]
        [TzAliasLocName("VatRate", "ALN")]
        [TzDSStringAlias(vatRate, TzTransactionFrnFilter.vatRate, "VatRate")]
        vatRate,
        [TzLocalization("Text", null, "ALD", null)]
        [TzAliasLocName("Text", "ALN")]
        [TzDSStringAlias(text, TzTransactionFrnFilter.text, "Text")]
        text,
        [TzLocalization("FreeCode", null, "ALD", null)]
        [TzAliasLocName("FreeCode", "ALN")]
        [TzDSStringAlias(freeCode, TzTransactionFrnFilter.freeCode, "FreeCode")]
        freeCode
    }
    /// <summary>
    /// None to Payment take 0 to 4, matching the description on
    /// TzTransactionFilter.transactionTypeFID; the rest are explicit 5 to 37 plus aliases such as
    /// INVOICE (3) and InvoicePayment (18).
    /// </summary>
    public enum TzTransactionType
    {
        None, 
        Simple, 
        Compound, 
        Invoice, 
        Payment,
        AR = 5,
        BankPayment = 6,
        BankReceipt = 7,
        Billing = 8,
        Booking = 9,
        CashRegister = 10,
        CreditNote = 11,
        CustomerInvoice = 12,
        DraftInvoice = 13,
        External = 14,
        FBU = 15,
        IncomingPayment = 16,
        INDICATED = 17,
        INVOICE = Invoice,
        Invoice_Payment = 18,
        Invoice_Reject_Register = 19,
        InvoicePayment = Invoice_Payment,
        Invoicing = 20,
        NONE = None,
        NormalTransaction = 21,
        OpeningBalance = 22,
        PAYMENT = Payment,
        PaymentRun = 23,
        PaymentTransaction = 24,
        Posting = 25,
        PostingMemorized = 26,
        PurchaseInvoice = 27,
        Recurrent = 28,
        Sales = 29,
        SalesInvoice = 30,
        ssPayment = 31,
        StoreTransaction = 32,
        TRIAL = 33,
        ttCollective = 34,
        ttSalesInvoice = 35,
        TYPE_COF = 36,
        TYPE_EMPTY = 37,
    }
    /// <summary>
    /// The thirty-three column members take 0 (userID) to 32, and the tail starts at accessLevel =
    /// 33; userGroupID at 94 is the only tail member carrying its own TzField.
    /// </summary>
    [TzSetupTable(TzTable.UserAccount)]
    public enum TzUserAccountFilter {
        [TzField("userID",TzFieldType.Integer1m)]
        userID,
        /// <summary>
        /// userGroupFID joins TzUserGroupFilter.userGroupID with no TzRemoveConstraint, and
        /// TzUserAccountFrnFilter reads sar and userGroupName through it.
        /// </summary>
        [TzJoin(TzUserGroupFilter.userGroupID)]
        [TzField("userGroupFID",TzFieldType.Integer1m)]
        userGroupFID,
        [TzField("currLocLanguageFID",TzFieldType.Integer1m)]
        currLocLanguageFID,
        [TzLocalization(510139,"name")]
        [TzField("name", TzFieldType.String, 1, 30)]
        name,
        [TzCoincedenceField]
        [TzField("login", TzFieldType.String, 1, 30)]
        login,
        /// <summary>
        /// TzSecurityField marks passHash, salt, config, installCode, computerName, licenseKey,
        /// licenseName, certThumbprint and customUserSettings; aliases such as PassHash, Salt and
        /// SSLTHUMBPRINT share their values but not this marker.
        /// </summary>
        [TzSecurityField]
        [TzField("passHash", TzFieldType.String, 64, 64)]
        passHash,
        [TzSecurityField]
        [TzField("salt", TzFieldType.VarBinary, 20, 0)]
        salt,
        [TzSecurityField]
        [TzField("config",TzFieldType.Array)]
        config,
        [TzField("sspi", TzFieldType.False)]     
        sspi,
        [TzField("useGroupLicense", TzFieldType.False)]     
        useGroupLicense,
        [TzField("isMobileUser", TzFieldType.False)]     
        isMobileUser,
        [TzField("isInactive", TzFieldType.False)]     
        isInactive,
        [TzField("isAutoAssign", TzFieldType.False)]     
        isAutoAssign,
        [TzSecurityField]
        [TzField("installCode", TzFieldType.String, 0, 60)]
        installCode,
        [TzSecurityField]
        [TzField("computerName", TzFieldType.String, 0, 256)]
        computerName,
        [TzSecurityField]
        [TzField("licenseKey", TzFieldType.String, 0, 60)]
        licenseKey,
        [TzSecurityField]
        [TzField("licenseName", TzFieldType.String, 0, 256)]
        licenseName,
        [TzField("isAPIUser", TzFieldType.False)]     
        isAPIUser,
        /// <summary>
        /// loginTime and syncTime use SqlDateMin; LastKnownTime and LoginTime in the tail both
        /// resolve to loginTime (18).
        /// </summary>
        [TzField("loginTime", TzFieldType.SqlDateMin)]     
        loginTime,
        [TzSecurityField]
        [TzField("certThumbprint", TzFieldType.String)]
        certThumbprint,
        [TzField("street", TzFieldType.String, 0, 36)]
        street,
        [TzField("zipCode", TzFieldType.String, 0, 22)]
        zipCode,
        [TzField("city", TzFieldType.String, 0, 22)]
        city,
        [TzField("country", TzFieldType.String, 0, 30)]
        country,
        [TzField("businessEMail", TzFieldType.String, 0, 60)]
        businessEMail,
        [TzField("businessEMail2", TzFieldType.String, 0, 60)]
        businessEMail2,
        [TzField("privateEMail", TzFieldType.String, 0, 60)]
        privateEMail,
        [TzField("businessPhone", TzFieldType.String, 0, 24)]
        businessPhone,
        [TzField("mobilePhone", TzFieldType.String, 0, 24)]
        mobilePhone,
        [TzSecurityField]
        [TzField("customUserSettings", TzFieldType.String)]
        customUserSettings,
        [TzField("syncTime", TzFieldType.SqlDateMin)]     
        syncTime,
        [TzField("isWebUser", TzFieldType.False)]     
        isWebUser,
        [TzField("isObbenixUser", TzFieldType.True)]     
        isObbenixUser,
        /// <summary>
        /// ___login, Login and LoginName all resolve to login (4), the only member of this map
        /// marked TzCoincedenceField.
        /// </summary>
        ___login = login,
        accessLevel = 33,
        accountFID = 34,
        AUClients = 35,
        AUContacts = 36,
        AUMandant = 37,
        AUScan = 38,
        certificateThumbprint = 39,
        COMPANYNAME = 40,
        CreationDate = 41,
        CurrClientGUID = 42,
        CurrLocLanguageFID = currLocLanguageFID,
        DBID = 43,
        F_USEACC_DELETED = 44,
        F_USEACC_LOGIN = 45,
        F_USEACC_STR_DB = 46,
        F_USEACC_USERID = 47,
        FullName = 48,
        Group = 49,
        /// <summary>
        /// GUIUSER, HasApiAuthorization and HASWEBAUTHORIZATION resolve to boolean columns stored
        /// under other names (32, 17 and 31).
        /// </summary>
        GUIUSER = isObbenixUser,
        HasApiAuthorization = isAPIUser,
        HASWEBAUTHORIZATION = isWebUser,
        ID = 53,
        id = ID,
        IsCustomerDBMode = 54,
        ISINACTIVE = isInactive,
        IsLoggedIn = 55,
        IsMasterDBMode = 56,
        isPasswordOutdated = 57,
        IsSysLogin = 58,
        LanFID = 59,
        LastKnownTime = loginTime,
        LastLogin = 61,
        LastModification = 62,
        lastPasswordChangeTime = 63,
        LicenName = 64,
        Login = login,
        LoginName = login,
        LoginTime = loginTime,
        loginTryCount = 66,
        mfaSecret = 67,
        MsDomain = 68,
        MsPassword = 69,
        Name = name,
        OsUserName = 70,
        ParentCode = 71,
        ParentDBID = 72,
        ParentGUID = 73,
        /// <summary>
        /// PassHash reaches the passHash column (5), but Password (74), password, passwordHash (75)
        /// and PasswordHash are bare values with no column here.
        /// </summary>
        PassHash = passHash,
        Password = 74,
        password = Password,
        passwordHash = 75,
        PasswordHash = passwordHash,
        PasswordHint = 76,
        passwordSalt = 77,
        profileID = 78,
        Salt = salt,
        SearchFilters = 79,
        SearchParams = 80,
        SearchResultClients = 81,
        SearchResultContacts = 82,
        SearchResultUsers = 83,
        SecPlexUserAlias = 84,
        SocialQuestion = 85,
        SocialQuestionAnswer = 86,
        SocialQuestionPassword = 87,
        SSLTHUMBPRINT = certThumbprint,
        Syncronized = 89,
        SyncTime = syncTime,
        TemplateGroup = 90,
        TUserAccountid = 91,
        userFID = 92,
        UserGroup = 93,
        UserGroupFID = userGroupFID,
        /// <summary>
        /// userGroupID carries its own TzField at 94 instead of continuing the implicit count;
        /// UserGroupID aliases it, while UserGroupFID reaches the userGroupFID column (1).
        /// </summary>
        [TzField("userGroupID", TzFieldType.Integer1m)]
        userGroupID = 94,
        UserGroupID = userGroupID,
        userGroupName = 95,
        UserGuid = 96,
        UserID = userID,
        UserId = userID,
        UserName = 97,
        UserUnderControl = 98,
        ValidFrom = 99,
    }
    /// <summary>
    /// sar and userGroupName reach TzUserGroupFilter through userGroupFID, and every other column
    /// member is a TzField passed false; implicit values run 0 to 22, certificateData continues
    /// with an explicit 23, and isSystemCert (31) is the one column member placed in the alias
    /// tail.
    /// </summary>
    [TzSetupTable(TzTable.UserAccount, true)]
    public enum TzUserAccountFrnFilter {
        [TzReference("sar", TzUserAccountFilter.userGroupFID, TzUserGroupFilter.sar)]
        sar,
        /// <summary>
        /// userGroupName is the only member here with both a TzReference and a TzField.
        /// </summary>
        [TzReference("userGroupName", TzUserAccountFilter.userGroupFID, TzUserGroupFilter.name)]
        [TzField("userGroupName", TzFieldType.String, false)]
        userGroupName,
        [TzField("locLanguage", TzFieldType.String, false)]
        locLanguage,
        [TzField("dbID", TzFieldType.String, false)]
        dbID,
        [TzField("syncNeeded", TzFieldType.False, false)]
        syncNeeded,
        [TzField("lastLogin", TzFieldType.SqlDateMin, false)]
        lastLogin,
        [TzField("isLogined", TzFieldType.False, false)]
        isLogined,
        [TzField("ip", TzFieldType.String, false)]
        ip,
        [TzField("netClientFID", TzFieldType.Guid, false)]
        netClientFID,
        [TzField("isSysLogin", TzFieldType.False, false)]
        isSysLogin,
        [TzField("appID", TzFieldType.String, false)]
        appID,
        [TzField("currCertThumbprint", TzFieldType.String, false)]
        currCertThumbprint,
        [TzField("cert", TzFieldType.Array, false)]
        cert,
        /// <summary>
        /// passwordUser, passwordNew and passwordConfirm are aliased in the tail as Password,
        /// NewPassword and VerifyNewPassword (13, 14, 15).
        /// </summary>
        [TzField("passwordUser", TzFieldType.String, false)]
        passwordUser,
        [TzField("passwordNew", TzFieldType.String, false)]
        passwordNew,
        [TzField("passwordConfirm", TzFieldType.String, false)]
        passwordConfirm,
        [TzField("changePassword", TzFieldType.False, false)]
        changePassword,
        [TzField("currClientGUID", TzFieldType.Guid, false)]
        currClientGUID,
        [TzField("useClientTime", TzFieldType.SqlDateMin, false)]
        useClientTime,
        [TzField("currCmd", TzFieldType.Integer0, false)]
        currCmd,
        [TzField("prevCmd", TzFieldType.Integer0, false)]
        prevCmd,
        [TzField("loginTryCount", TzFieldType.Integer0, false)]
        loginTryCount,
        [TzField("loginTryTime", TzFieldType.SqlDateMin, false)]
        loginTryTime,
        [TzField("certificateData", TzFieldType.VarBinary, false)]
        certificateData = 23,
        ChangePassword = changePassword,
        CurrClientGUID = currClientGUID,
        CurrentCommand = 24,
        currUserClientChanged = 25,
        currUserClientGUID = 26,
        dbName = 27,
        GROUPNAME = userGroupName,
        HASGUIAUTHORIZATION = 29,
        IsNetLogin = 30,
        [TzField("isSystemCert", TzFieldType.False, false)]
        isSystemCert = 31,
        /// <summary>
        /// IsWebAccount resolves to isSysLogin (9).
        /// </summary>
        IsWebAccount = isSysLogin,
        LastKnownIP = 33,
        LocID = 34,
        LoginSpecification = 35,
        NetClientFID = netClientFID,
        NewPassword = passwordNew,
        newPasswordText = 37,
        Password = passwordUser,
        PevCmdSSLThumbprint = 39,
        PreviousCommand = 40,
        RefFromUserGroupTable = 41,
        Sar = sar,
        UseClientTime = useClientTime,
        UserGroupName = userGroupName,
        VerifyNewPassword = passwordConfirm,
    }
    /// <summary>
    /// The thirteen column members take 0 to 12, with userFID and clientFID the two marked
    /// TzCoincedenceField; the tail starts at AdjVatRate = 13.
    /// </summary>
    [TzSetupTable(TzTable.UserClient)]
    public enum TzUserClientFilter
    {
        [TzField("userClientID", TzFieldType.Integer1m)]
        userClientID,
        [TzCoincedenceField]
        [TzField("userFID", TzFieldType.Integer1m)]
        [TzJoin(TzUserAccountFilter.userID)]
        userFID,
        [TzCoincedenceField]
        [TzField("clientFID", TzFieldType.Integer1m)]
        [TzJoin(TzClientFilter.clientID)]
        clientFID,
        /// <summary>
        /// The three current-selection links differ in TzRemoveConstraint: Ignore for the fiscal
        /// year, Resolve for the VAT period and report language, while the userFID and clientFID
        /// joins pass none.
        /// </summary>
        [TzField("currFiscalYearFID", TzFieldType.Integer1m)]
        [TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Ignore)]
        currFiscalYearFID,
        [TzField("currVatPeriodFID", TzFieldType.Integer1m)]
        [TzJoin(TzVATPeriodFilter.vatPeriodID, TzRemoveConstraint.Resolve)]
        currVatPeriodFID,
        [TzField("currRepLanguageFID", TzFieldType.Integer1m)]
        [TzJoin(TzRepLanguageFilter.repLanguageID, TzRemoveConstraint.Resolve)]
        currRepLanguageFID,
        [TzField("useTime", TzFieldType.SqlDateMin)]
        useTime,
        [TzDescription("XML Client config (handled by the system)", TzRequieredState.none)]
        [TzField("config", TzFieldType.Array)]
        config,
        [TzDescription("Whether to use Obbenix Scan in this client", TzRequieredState.optional)]
        [TzField("useObbenixScan", TzFieldType.False)]
        useObbenixScan,
        [TzDescription("Whether to use eInvoces in this client", TzRequieredState.optional)]
        [TzField("useEInvoice", TzFieldType.False)]
        useEInvoice,
        [TzDescription("Whether to use docuware in this client", TzRequieredState.optional)]
        [TzField("useDocuWare", TzFieldType.False)]
        useDocuWare,
        [TzDescription("Whether to use Obbenix ARchive this client", TzRequieredState.optional)]
        [TzField("useObbenixArchive", TzFieldType.False)]
        useObbenixArchive,
        [TzDescription("Whether to use DMS this client", TzRequieredState.optional)]
        [TzField("useDMS", TzFieldType.False)]
        useDMS,
        AdjVatRate = 13,
        Admin = 14,
        ArchiveLicAT = 15,
        Blocked = 16,
        changed = 17,
        cientID = 18,
        ClientFID = clientFID,
        /// <summary>
        /// clientID (20) and its alias ClientID are bare values distinct from the clientFID column
        /// (2), which ClientFID aliases; likewise userID (75) and UserId are separate from userFID
        /// (1).
        /// </summary>
        clientGUID = 19,
        clientID = 20,
        ClientID = clientID,
        ClientLoginName = 21,
        ConfigString = 22,
        CurrEstVatRate = 23,
        CurrFiscalYearFID = currFiscalYearFID,
        CurrRepLanguageFID = currRepLanguageFID,
        CurrVatApproach = 24,
        CurrVatDirection = 25,
        CurrVatPeriodFID = currVatPeriodFID,
        DefRepLanFID = 26,
        DmsLicAT = 27,
        DocuwareAT = 28,
        EInvoiceLicAT = 29,
        F_USECLIF_CANCREDIT = 30,
        F_USECLIF_CANDEBIT = 31,
        F_USECLIF_CANRZCHECK = 32,
        F_USECLIF_CANSALDOENTRY = 33,
        F_USECLIF_CANTOWARDENTRY = 34,
        F_USECLIF_CLIENTID = 35,
        F_USECLIF_ID = 36,
        F_USECLIF_USERID = 37,
        FID_Client = 38,
        /// <summary>
        /// fiscalYearFID (39) and FiscalYearFID are bare values; the stored fiscal-year link is
        /// currFiscalYearFID (3), reached by CurrFiscalYearFID.
        /// </summary>
        fiscalYearFID = 39,
        FiscalYearFID = fiscalYearFID,
        fiscalYearID = 40,
        FYearFID = 41,
        GID = 42,
        ID = 43,
        id = ID,
        IS_DMS = 44,
        IsDefManip = 45,
        IsDefODS = 46,
        IsDefUstMan = 47,
        LastChangedAT = 48,
        LastDB = 49,
        lastLogin = 50,
        LastSelectedFY = 51,
        LastSelectedTime = 52,
        LastSelectedVP = 53,
        LastUse = 54,
        LastUsed = 55,
        LastUsedDateTime = 56,
        lastWorkingDate = 57,
        login = 58,
        LoginName = 59,
        manageInvoice = 60,
        manageTempate = 61,
        ObbenixDW = 62,
        ObbenixIDP = 63,
        ObbenixObbenixArchive = 64,
        ObbenixScan = 65,
        PelvaTorPrint = 66,
        ReadOnly = 67,
        RepLanguageFID = 68,
        sar = 69,
        ScanLicAT = 70,
        syncTime = 71,
        UseEInvoice = useEInvoice,
        UseObbenixScan = useObbenixScan,
        UserAccountFID = 72,
        userClientConfig = 73,
        UserFID = userFID,
        userGroupFID = 74,
        userID = 75,
        userId = userID,
        UserId = userID,
        userSettings = 76,
        /// <summary>
        /// VAT_PeriodFID (77) and its two aliases are bare, as is vatPeriodID (78); only
        /// CurrVatPeriodFID reaches the currVatPeriodFID column (4).
        /// </summary>
        VAT_PeriodFID = 77,
        vatPeriodFID = VAT_PeriodFID,
        VATPeriodFID = VAT_PeriodFID,
        vatPeriodID = 78,
        VATPeriodID = vatPeriodID,
    }
}

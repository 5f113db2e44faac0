-- Schema 1.2.3 of the core: every table ObbenixContext maps, created where the client database
-- lacks it, and the schema version DbCreator compares with. Batches are separated by GO.

IF OBJECT_ID(N'dbo.DbMeta') IS NULL
    CREATE TABLE dbo.DbMeta ([Name] nvarchar(100) NOT NULL PRIMARY KEY, [Value] nvarchar(50) NULL);
GO

IF OBJECT_ID(N'dbo.Client') IS NULL
    CREATE TABLE dbo.Client (
        ClientID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Code nvarchar(50) NOT NULL, name nvarchar(255) NOT NULL,
        tag nvarchar(255) NOT NULL, street nvarchar(255) NOT NULL, zip nvarchar(50) NOT NULL, city nvarchar(255) NOT NULL,
        telephone nvarchar(100) NOT NULL, person nvarchar(255) NOT NULL, vatRequired bit NOT NULL, vatSimplefied bit NOT NULL,
        vatAgreed bit NOT NULL, vatNumber nvarchar(50) NOT NULL, vatPaymentBased bit NOT NULL, remarks nvarchar(max) NOT NULL,
        isTemplate bit NOT NULL, backupTS datetime NOT NULL, lastTimestamp datetime NOT NULL, version nvarchar(50) NOT NULL,
        verificationVersion nvarchar(50) NOT NULL, isKCSwissRounded bit NOT NULL, isVATSwissRounded bit NOT NULL,
        isDiscountSwissRounded bit NOT NULL, userFID int NOT NULL, xmlBackupState int NOT NULL, modifyDate datetime NOT NULL,
        creationDate datetime NOT NULL, incSalesInvFreeNum bit NOT NULL, incPurchaseInvFreeNum bit NOT NULL,
        buildNumber nvarchar(50) NOT NULL, passKey nvarchar(255) NOT NULL, usePassInAPI bit NOT NULL,
        showAllLastTransaction bit NOT NULL, autoCreateCCPosting bit NOT NULL, dmsProvider int NOT NULL,
        allowBookClosedFY bit NOT NULL, masterPassHash nvarchar(255) NOT NULL, GUID uniqueidentifier NOT NULL,
        isInvoiceAuthorized bit NOT NULL);
GO

IF OBJECT_ID(N'dbo.Currency') IS NULL
    CREATE TABLE dbo.Currency (CurrencyID int IDENTITY(1,1) NOT NULL PRIMARY KEY, clientFID int NOT NULL,
        IsoCode nvarchar(3) NOT NULL, Decimals int NOT NULL);
GO

IF OBJECT_ID(N'dbo.CurrencyRate') IS NULL
    CREATE TABLE dbo.CurrencyRate (CurrencyRateID int IDENTITY(1,1) NOT NULL PRIMARY KEY, CurrencyFID int NOT NULL,
        DateFrom datetime NOT NULL, Rate decimal(19,6) NOT NULL);
GO

IF OBJECT_ID(N'dbo.IsDefault') IS NULL
    CREATE TABLE dbo.IsDefault (DefaultID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        ClientConfig nvarchar(max) NULL, DefCurrencyFID int NOT NULL);
GO

IF OBJECT_ID(N'dbo.FiscalYear') IS NULL
    CREATE TABLE dbo.FiscalYear (FiscalYearID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        DateFrom datetime NOT NULL, DateUntil datetime NOT NULL);
GO

IF OBJECT_ID(N'dbo.Account') IS NULL
    CREATE TABLE dbo.Account (AccountID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        Code nvarchar(50) NOT NULL, Name nvarchar(255) NOT NULL, CurrencyFID int NOT NULL);
GO

IF COL_LENGTH(N'dbo.Account', N'ImportTemplate') IS NULL
    ALTER TABLE dbo.Account ADD ImportTemplate nvarchar(max) NULL;
GO

IF OBJECT_ID(N'dbo.BankAccount') IS NULL
    CREATE TABLE dbo.BankAccount (BankAccountID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        Name nvarchar(255) NOT NULL, AccountNum nvarchar(50) NULL, IBAN nvarchar(50) NULL, AltIBAN nvarchar(50) NULL,
        AccountFID int NOT NULL);
GO

IF OBJECT_ID(N'dbo.VatRate') IS NULL
    CREATE TABLE dbo.VatRate (VatRateID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        Code nvarchar(50) NOT NULL, Rate decimal(9,4) NOT NULL, Quota decimal(9,4) NOT NULL, IsInclusive bit NOT NULL,
        DateFrom datetime NOT NULL);
GO

IF OBJECT_ID(N'dbo.CorePosting') IS NULL
    CREATE TABLE dbo.CorePosting (PostingID uniqueidentifier NOT NULL PRIMARY KEY, TransactionFID uniqueidentifier NOT NULL,
        ClientFID int NOT NULL, AccountCode nvarchar(50) NOT NULL, ContraAccountCode nvarchar(50) NULL, VatCode nvarchar(50) NULL,
        Text nvarchar(255) NULL, IsDebit bit NOT NULL, Amount decimal(19,4) NOT NULL, AmountFc decimal(19,4) NOT NULL,
        ExchangeRate decimal(19,6) NOT NULL, CurrencyCode nvarchar(3) NULL, Date datetime NOT NULL, DocNum int NOT NULL,
        ReferenceNumber nvarchar(50) NULL, IsConfirmed bit NOT NULL, IsDeleted bit NOT NULL);
GO

IF OBJECT_ID(N'dbo.CoreFile') IS NULL
    CREATE TABLE dbo.CoreFile (FileID uniqueidentifier NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        Name nvarchar(255) NULL, Content varbinary(max) NOT NULL, CreationDate datetime NOT NULL);
GO

IF OBJECT_ID(N'dbo.CamtReport') IS NULL
    CREATE TABLE dbo.CamtReport (CamtReportID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        FileFID uniqueidentifier NOT NULL, BankAccount nvarchar(50) NULL, IBAN nvarchar(50) NULL, Type int NOT NULL,
        DateFrom datetime NOT NULL, DateUntil datetime NOT NULL, CreationDate datetime NOT NULL, Processed bit NOT NULL);
GO

IF OBJECT_ID(N'dbo.CoreReport') IS NULL
    CREATE TABLE dbo.CoreReport (ReportID uniqueidentifier NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        FiscalYearFID int NOT NULL, ClientManaged bit NOT NULL, Type int NOT NULL, Name nvarchar(255) NULL,
        WithoutFrame bit NOT NULL, ShowProperties bit NOT NULL, Version int NOT NULL, FileContent nvarchar(max) NULL);
GO

IF OBJECT_ID(N'dbo.PayTerm') IS NULL
    CREATE TABLE dbo.PayTerm (PayTermID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        Code nvarchar(50) NULL, Description nvarchar(255) NULL, DueDays int NOT NULL);
GO

IF OBJECT_ID(N'dbo.PayTermDetail') IS NULL
    CREATE TABLE dbo.PayTermDetail (PayTermDetailID int IDENTITY(1,1) NOT NULL PRIMARY KEY, PayTermFID int NOT NULL,
        Discount decimal(9,4) NOT NULL, WithinDays int NOT NULL);
GO

IF OBJECT_ID(N'dbo.CoreInvoice') IS NULL
    CREATE TABLE dbo.CoreInvoice (InvoiceID uniqueidentifier NOT NULL PRIMARY KEY, ClientFID int NOT NULL, IsDeleted bit NOT NULL,
        InvoiceDate datetime NOT NULL, PersonRoleFID int NOT NULL, InvoiceNum int NOT NULL, Text nvarchar(255) NULL,
        PaymethodAccountCode nvarchar(50) NULL, PayslipCode nvarchar(50) NULL, PayMethodID int NOT NULL, CurrencyCode nvarchar(3) NULL,
        TotalAmount decimal(19,4) NOT NULL, TotalAmountFC decimal(19,4) NOT NULL, ExchangeRate decimal(19,6) NULL,
        CurrencyUnit int NOT NULL, PayTermFID int NOT NULL, IsPaid bit NOT NULL, StatusText nvarchar(255) NULL,
        DiscountAmount decimal(19,4) NOT NULL, isDiscountSwissRounded bit NOT NULL, NotConfirmedBalance decimal(19,4) NOT NULL,
        FcNotConfirmedBalance decimal(19,4) NOT NULL);
GO

IF OBJECT_ID(N'dbo.InvoiceBalance') IS NULL
    CREATE TABLE dbo.InvoiceBalance (InvoiceFID uniqueidentifier NOT NULL PRIMARY KEY);
GO

IF OBJECT_ID(N'dbo.StandingOrder') IS NULL
    CREATE TABLE dbo.StandingOrder (StandingOrderID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientFID int NOT NULL,
        Name nvarchar(255) NULL, OrderType int NOT NULL, IsDebit bit NOT NULL, Periodicity int NOT NULL, Recurrence int NOT NULL,
        StartDate datetime NOT NULL, Amount decimal(19,4) NOT NULL, AmountFc decimal(19,4) NULL, ExchangeRate decimal(19,6) NOT NULL,
        CurrencyFID int NULL);
GO

IF OBJECT_ID(N'dbo.StandingOrderInvoice') IS NULL
    CREATE TABLE dbo.StandingOrderInvoice (StandingOrderInvoiceID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
        StandingOrderFID int NOT NULL REFERENCES dbo.StandingOrder (StandingOrderID) ON DELETE CASCADE,
        InvoiceFID uniqueidentifier NOT NULL);
GO

IF OBJECT_ID(N'dbo.CDAccount') IS NULL
    CREATE TABLE dbo.CDAccount (CDAccountID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Number nvarchar(50) NOT NULL, Name nvarchar(255) NULL);
GO

IF OBJECT_ID(N'dbo.PostingRecord') IS NULL
    CREATE TABLE dbo.PostingRecord (PostingRecordID uniqueidentifier NOT NULL PRIMARY KEY, CurrencyFID int NOT NULL, SortedFID int NULL,
        Amount decimal(19,4) NULL, AmountVc decimal(19,4) NULL, ExchangeRate decimal(19,6) NULL, Text nvarchar(255) NULL,
        CGLAccountCode nvarchar(50) NULL, CGLCultureTypeID int NULL, DiscBaseAmount decimal(19,4) NULL,
        DiscBaseAmountVc decimal(19,4) NULL, DiscAmount decimal(19,4) NULL, DiscAmountVc decimal(19,4) NULL);
GO

IF OBJECT_ID(N'dbo.CDPosting') IS NULL
    CREATE TABLE dbo.CDPosting (CDPostingID uniqueidentifier NOT NULL PRIMARY KEY, CDAccountFID int NOT NULL,
        CorrespondingInvoiceFid uniqueidentifier NOT NULL, PostingRecordFID uniqueidentifier NOT NULL, IsDiscountPosting bit NOT NULL,
        IsContraBooking bit NOT NULL, IsCorrectionTypePosting bit NOT NULL, IsIncomingPayment bit NOT NULL, AccountVcFID int NULL,
        ComparisonKey nvarchar(100) NULL);
GO

MERGE dbo.DbMeta AS t
USING (SELECT N'DbJsonSchemaVersion' AS [Name], N'1.2.3' AS [Value]) AS s ON t.[Name] = s.[Name]
WHEN MATCHED THEN UPDATE SET [Value] = s.[Value]
WHEN NOT MATCHED THEN INSERT ([Name], [Value]) VALUES (s.[Name], s.[Value]);
GO

namespace IxtaVik
{
   /// <summary>
   /// Report group
   /// </summary>
   public enum TzReportGroup
   {
      /// <summary>
      /// Grour not defined
      /// </summary>
      NONE = 0x0,
      None = NONE,

      /// <summary>
      /// COA reports
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.COAReports, TzAccessArea.REPORTING)]
      [TzLocalization(530700, "Chart of Accounts", null)]
      [TzGuidValue("451559BE-10FF-4ef0-8504-29A5571D2F0B")]
      COA = 0x2,

      /// <summary>
      /// Receivables reports
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.ReceivablesReports, TzAccessArea.REPORTING)]
      [TzLocalization(530701, "Receivables", null)]
      [TzGuidValue("7904F5E1-2158-458d-BBEB-050E22394293")]
      RECEIVABLES = 0x4,

      /// <summary>
      /// Payables reports
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.PayablesReports, TzAccessArea.REPORTING)]
      [TzLocalization(530702, "Payables", null)]
      [TzGuidValue("020CB285-86E7-4a31-8B19-E43774376195")]
      PAYABLES = 0x8,

      /// <summary>
      /// General ledger reports
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.GLReports, TzAccessArea.REPORTING)]
      [TzLocalization(530703, "General Ledger", null)]
      [TzGuidValue("C5D22B29-E26B-4cb3-839F-E2AFE8D6E0E7")]
      GL = 0x10,

      /// <summary>
      /// Party reports
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.PartyAddressReports, TzAccessArea.REPORTING)]
      [TzLocalization(530704, "Party", null)]
      [TzGuidValue("C8949FA1-C9C4-422d-8B4C-AB86AE33A686")]
      PARTY = 0x20,

      /// <summary>
      /// Master data reports
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.MDReports, TzAccessArea.REPORTING)]
      [TzLocalization(530705, "Master Data", null)]
      [TzGuidValue("02DF9BEA-C331-4d54-AA69-F2EE81D0F18C")]
      MASTERDATA = 0x40,

      /// <summary>
      /// Reports without specific group
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.OtherReports, TzAccessArea.REPORTING)]
      [TzLocalization(530706, "Other", null)]
      [TzGuidValue("AEE3FE93-7258-4be4-A09D-85B7713FC341")]
      OTHER = 0x80,

      /// <summary>
      /// Client reports
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.ClientReports, TzAccessArea.REPORTING)]
      [TzLocalization(530707, "Client", null)]
      [TzGuidValue("3F285947-2CAC-4dfe-BDA4-06BA84031591")]
      CLIENT = 0x100,

      /// <summary>
      /// Budgeting reports
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.BudgetingReports, TzAccessArea.REPORTING)]
      [TzLocalization(530865, "Budget", null)]
      [TzGuidValue("8A8DD828-8C8E-4996-92FF-C695AED6582D")]
      BUDGET = 0x200,

      /// <summary>
      /// Document reports (role permissions)
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.Document, TzAccessArea.REPORTING)]
      [TzLocalization(530708, "Documents", null)]
      [TzGuidValue("EABFBECD-8CBD-46d9-B339-8C16919711D5")]
      DOCUMENT = 0x400,

      /// <summary>
      /// Every group is a single bit, so ALL is the bitwise OR of them all: 0x2 through 0x40000 gives
      /// 0x7FFFE. Including NONE (0) leaves the value unchanged. A new group needs its own free bit
      /// and must also be added here.
      /// </summary>
      ALL =
         NONE | COA | RECEIVABLES | PAYABLES | GL | PARTY | MASTERDATA | OTHER
         | CLIENT | BUDGET | DOCUMENT | Module | Plugin
         | RGDatev | RGDatevGov | RGEPC | RGPayroll | RGKassenbuch | RGVAT,

      /// <summary>
      /// Reports of the server modules and of plug-ins; they are licensed and accessed as other
      /// reports.
      /// </summary>
      [TzLicenseEnum(TzLicenseItemType.OtherReports, TzAccessArea.REPORTING)]
      Module = 0x800,

      [TzLicenseEnum(TzLicenseItemType.OtherReports, TzAccessArea.REPORTING)]
      Plugin = 0x1000,

      // The other spellings the server code uses for these members.
      Other = OTHER,
      /// <summary>The debtors' (receivables) invoice reports.</summary>
      DebitInvoices = RECEIVABLES,
      // The names the host's report visibility uses for these groups.
      RGAccount = COA,
      RGSales = RECEIVABLES,
      RGPurch = PAYABLES,
      RGReports = OTHER,

      // The report groups of the host's report visibility that have no group above: DATEV
      // exports, DATEV government filings, EPC payments, payroll, cash book and VAT reports.
      RGDatev = 0x2000,
      RGDatevGov = 0x4000,
      RGEPC = 0x8000,
      RGPayroll = 0x10000,
      RGKassenbuch = 0x20000,
      RGVAT = 0x40000,
   }
}

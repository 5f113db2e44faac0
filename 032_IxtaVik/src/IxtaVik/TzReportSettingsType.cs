namespace IxtaVik
{
   /// <summary>
   /// Settings for differente report types
   /// </summary>
   public enum TzReportSettingsType
   {
      /// <summary>
      /// No RESettings
      /// </summary>
      None,

      /// <summary>
      /// Chart of account setup
      /// </summary>
      coa,

      /// <summary>
      /// Chart of accounts setup that also holds the previous fiscal year.
      /// </summary>
      coa_withPrevFY,

      /// <summary>
      /// Like coa_withPrevFY, but with budget figures added as well.
      /// </summary>
      coa_withPrevFYandBudget,

      /// <summary>
      /// Legal VAT setup
      /// </summary>
      VATOfficial,

      /// <summary>
      /// VAT Control setup
      /// </summary>
      VATControl,

      /// <summary>
      /// Chart of accounts setup with budget figures. These members carry no explicit values, so
      /// each one's number is its position in the list; inserting or reordering members changes any
      /// value that has been stored.
      /// </summary>
      COA_Budget,

      /// <summary>
      /// Chart of account technical setup
      /// </summary>
      COA_Technical,

      /// <summary>
      /// Chart of account starting balance setup
      /// </summary>
      COA_StartingBalance,

      /// <summary>
      /// Payables invoice settings
      /// </summary>
      PayablesInvoices,

      /// <summary>
      /// Payables invoices setup with due date
      /// </summary>
      PayablesInvoicesWithDueDate,

      /// <summary>
      /// Payables journals list setup
      /// </summary>
      PayablesJournalList,

      /// <summary>
      ///  Receivables invoice settings
      /// </summary>
      ReceivablesInvoices,

      /// <summary>
      /// Receivables invoices setup with due date
      /// </summary>
      ReceivablesInvoicesWithDueDate,

      /// <summary>
      /// Receivables journals list setup
      /// </summary>
      ReceivablesJournalList,

      /// <summary>
      /// Party list setup
      /// </summary>
      Party,

      /// <summary>
      /// Party address label labels setup
      /// </summary>
      PartyAdressLabels,

      /// <summary>
      /// Client list setup
      /// </summary>
      ClientList,

      /// <summary>
      /// Journal transactions settings
      /// </summary>
      TransactionList,

      /// <summary>
      /// GL account settings
      /// </summary>
      AccountStatement,

      /// <summary>
      /// Payment report setup.
      /// </summary>
      Payment,

      /// <summary>
      /// Payment report setup in its ESR variant.
      /// </summary>
      PaymentESR,

      /// <summary>
      /// Turnover report setup.
      /// </summary>
      TurnOver,

      /// <summary>
      /// Cost center list setup.
      /// </summary>
      CostCenter,

      /// <summary>
      /// Setup for a single cost center.
      /// </summary>
      CostCenterSingle,

      /// <summary>
      /// Cost center statement setup.
      /// </summary>
      CostCenterStatement,

      /// <summary>
      /// Payables order setup.
      /// </summary>
      PayablesOrder,

      /// <summary>
      /// Payment run setup.
      /// </summary>
      PaymentRun,

      /// <summary>
      /// Payment run setup that includes details.
      /// </summary>
      PaymentRunWithDetails,

      /// <summary>
      /// Party statement setup on the payables side.
      /// </summary>
      PartyStatementPayables,

      /// <summary>
      /// Party statement setup on the receivables side.
      /// </summary>
      PartyStatementReceivables,

      /// <summary>
      /// Interest computation setup.
      /// </summary>
      InterestComputation,

      /// <summary>
      /// Depreciation table setup.
      /// </summary>
      DepreciationTable,

      /// <summary>
      /// Liquidity levels setup.
      /// </summary>
      LiquidityLevels,

      /// <summary>
      /// Capital statement setup.
      /// </summary>
      CapitalStatement,

      /// <summary>
      /// Financial ratio setup.
      /// </summary>
      FinancialRatio,

      /// <summary>
      /// Cash flow setup.
      /// </summary>
      CashFlow,

      /// <summary>
      /// Chart of accounts setup split into periods.
      /// </summary>
      COA_Periods,

      /// <summary>
      /// Liquidity planning setup.
      /// </summary>
      LiquidityPlanning,

      /// <summary>
      /// Chart of accounts setup with several amount columns.
      /// </summary>
      COA_MultiAmount,

      /// <summary>
      /// Chart of accounts setup with cost center amounts.
      /// </summary>
      COA_CostCenterAmount,

      /// <summary>
      /// Valuation setup.
      /// </summary>
      Valuation,

      /// <summary>
      /// Setup for a single project.
      /// </summary>
      ProjectSingle,

      /// <summary>
      /// Project statement setup.
      /// </summary>
      ProjectStatement,

      /// <summary>
      /// Document report setup.
      /// </summary>
      Document,

      /// <summary>
      /// Setup for a single receivables invoice.
      /// </summary>
      ReceivablesSingleInvoice,

      /// <summary>
      /// Payables invoices setup by cost center.
      /// </summary>
      PayablesCostCenterInvoices,

      /// <summary>
      /// Account statement setup by cost center.
      /// </summary>
      AccountStatementCostCenter,

      /// <summary>
      /// Transaction log setup.
      /// </summary>
      TransactionLog,

      /// <summary>
      /// Account statement setup with budget.
      /// </summary>
      AccountStatementBudget,

      /// <summary>
      /// Financial statement setup.
      /// </summary>
      FinancialStatement,

      /// <summary>
      /// Generic chart of accounts setup.
      /// </summary>
      COA_Generic,

      /// <summary>
      /// Document setup with a QR code. New members go after this one so that existing values stay
      /// as they are.
      /// </summary>
      DocumentQRcode,

      // The kinds the COM API's report entity (009 Report.CreateReportFilter) names.
      BalanceSheet,
      AnnualPreschedule,
      ProfitLoss,
      BSCombined,
      TrialBalance,
      ProfitCenter,
      ShiftMap,
      TimesheetCollection,
      ProjectExpense,
      ProjectResult,
      AccountsExtended,
      EUVatDeclaration
   }
}

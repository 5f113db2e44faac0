/*
 * Imports and exports one client's accounting data table by table, through one manager per table
 * kind that the constructor creates and links back to this instance. Import resets the client
 * context, may pre-validate the input DataSet, and builds a work filter. It then runs each
 * manager's PreImport, Import and PostImport in filter order, calls EndImport on each, and passes
 * the collected old-to-new ID maps to a module importer; on a remote server it also updates user
 * assignments and notifies connected clients. Export runs each manager's Export, then module
 * export, validation and user-data pruning. Managers share this instance's defaults, data sets,
 * database helper, row cache and savepoint lists, and static helpers check the shape of input
 * tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.ServiceModel;
using System.Threading;
using System.Linq;
using Newtonsoft.Json;

using Microsoft.Extensions.DependencyInjection;
using MSDataTable = System.Data.DataTable;

using TelbeNix;
using IxtaVik;
using IxtaVik.Shared;
using JalraRex.MasterDB;
using Obbenix.Fa.BuildingBlocks.Application.Import;

namespace JalraRex
{
  /// <summary>
  /// An instance keeps its flags between calls: Reset refreshes the client context and the database
  /// helper, but not flags such as withValidation, ignoreErrors or errHandling, nor the accumulated
  /// error list.
  /// </summary>
  public class TzDataManager
  {
    /// <summary>
    /// Rebuilds the UserAccount table so it keeps only accounts whose ID appears in a userFID
    /// column of another table in DefTableFilter. It then rebuilds UserGroup so it keeps only the
    /// groups of those accounts. Rows are re-added with ExportToDataRow, so the surviving rows keep
    /// their relative order in each table.
    /// </summary>
    public static void RemoveNotLinkedUserData(DataSet ds, int clientID, int userID)
    {
      // idUsers holds each distinct userFID already handled, whether or not an account row exists
      // for it; groups holds the group IDs of the accounts kept.
      List<int> idUsers = new List<int>(); // pk1360
      List<int> groups = new List<int>(); // pk1360

      //--- gathering user accounts referenced by the data and the groups of these accounts
      DataTable dtUserAccount = ds.Tables[TzTableProvider.Instance[TzTable.UserAccount].TableName];
      if (dtUserAccount != null)
      {
        // The existing rows are read through tzDTUserAccount after dtUserAccount is emptied, and
        // only referenced accounts are written back.
        TzDataTable tzDTUserAccount = new TzDataTable(dtUserAccount);
        dtUserAccount.Rows.Clear();

        // Maps account ID to its row index for constant-time lookup. Dictionary.Add throws if two
        // account rows share an ID. An entry is removed once its account has been written back, so
        // no account is written twice.
        var tzDTUserAccountByID = new Dictionary<int, int>();
        for (int i = 0; i < tzDTUserAccount.Rows.Count; i++)
        {
          tzDTUserAccountByID.Add(tzDTUserAccount.Rows[i].ID, i);
        }

        // The UserAccount table is skipped, so an account row never keeps itself alive.
        foreach (TzTable curTable in TzFilter.DefTableFilter)
        {
          if (curTable == TzTable.UserAccount)
            continue;

          TzTableInfo tableInfo = TzTableProvider.Instance[curTable];
          // Both the table's schema and the actual DataTable must have a userFID column before its
          // rows are scanned.
          if (tableInfo.AllStringEnum.ContainsKey("userFID"))
          {
            DataTable dt = ds.Tables[tableInfo.TableName];
            if (dt != null && dt.Rows.Count != 0 && dt.Columns.Contains("userFID"))
            {
              for (int r = 0; r < dt.Rows.Count; r++)
              {
                // userFID must hold an int in every row, because unboxing a DBNull to int throws;
                // the value -1 stands for no user and is skipped.
                int userFID = (int)dt.Rows[r]["userFID"];
                if (userFID != -1 && !idUsers.Contains(userFID))
                {
                  idUsers.Add(userFID);
                  if (tzDTUserAccountByID.ContainsKey(userFID))
                  {
                    TzDataRow tzDRUserAccount = tzDTUserAccount.Rows[tzDTUserAccountByID[userFID]];
                    tzDRUserAccount.ExportToDataRow(dtUserAccount);
                    tzDTUserAccountByID.Remove(userFID);
                    // Only accounts that are actually exported contribute a group; a userFID with
                    // no account row adds nothing to groups.
                    int group = tzDRUserAccount[TzUserAccountFilter.UserGroupID].IntValue; // #pk1348
                    if (!groups.Contains(group))
                      groups.Add(group);
                  }
                }
              }
            }
          }
        }
      }

      //--- removing user groups which have no linked user accounts
      DataTable dtUserGroup = ds.Tables[TzTableProvider.Instance[TzTable.UserGroup].TableName];
      // UserGroup is pruned even when there is no UserAccount table. In that case groups is empty,
      // so every group row is removed.
      if (dtUserGroup != null)
      {
        // Nothing follows this block, so returning early only skips the row-by-row rebuild.
        if (groups.Count == 0)
        {
          dtUserGroup.Rows.Clear();
          return;
        }

        // The same rebuild as for accounts: rows are read from the wrapper, and only groups listed
        // in groups are written back.
        TzDataTable tzDTUserGroup = new TzDataTable(dtUserGroup);
        dtUserGroup.Rows.Clear();
        foreach (TzDataRow tzDR in tzDTUserGroup.Rows)
        {
          if (groups.Contains(tzDR.ID))
          {
            tzDR.ExportToDataRow(dtUserGroup);
          }
        }
      }
    }

    /// <summary>
    /// False on the server side. In that case Import pre-validates input, writes a Statistics
    /// table, reports progress, and updates user assignments and client notifications.
    /// </summary>
    private readonly bool isLocal = true;
    private bool isNewClient;
    private bool isFirstFY = true;
    private TzImportKind importKind = TzImportKind.All;
    private TzExportKind exportKind = TzExportKind.All;
    /// <summary>
    /// Set by GetFYDates to the bounds of the connected fiscal year. They stay at MinValue and
    /// MaxValue when that year is not found.
    /// </summary>
    internal DateTime FYBegin = DateTime.MinValue;
    internal DateTime FYEnd = DateTime.MaxValue;
    /// <summary>
    /// Set by GetFYDates to span all of the client's fiscal years. The end values are one day past
    /// the last end date, so they are exclusive bounds.
    /// </summary>
    private DateTime dateBegin = DateTime.MinValue;
    private DateTime dateEnd = DateTime.MaxValue;
    private DateTime docDateBegin = DateTime.MinValue;
    private DateTime docDateEnd = DateTime.MaxValue;
    /// <summary>
    /// ds_in is the DataSet being imported, and ds_out is the DataSet an export fills.
    /// </summary>
    private DataSet ds_in;
    private DataSet ds_out;
    /// <summary>
    /// Holds one table per available table kind. FindRow uses it as a cache of rows it has looked
    /// up, and Import empties it at the start.
    /// </summary>
    private DataSet ds_CashRows;
    private TzNetClient clientInfo;
    private SaR sar;
    /// <summary>
    /// Keyed by TzTable for every available table. The value is null for kinds that have no
    /// manager.
    /// </summary>
    private Hashtable hashManagers;
    /// <summary>
    /// The shared query helper that is replaced by ResetGlobalParams. Each caller sets Table,
    /// SelFlt and Criteria before querying.
    /// </summary>
    internal TzDBManager dbm;

    /// <summary>
    /// When set, Import also notifies every client connected under this client's GUID.
    /// </summary>
    internal bool isSendGlobalDataNeeded;
    internal bool checkLicense = true;
    public bool withValidation = true;
    /// <summary>
    /// -1 means no client. Export then skips the client lookup and keeps the current clientGUID.
    /// </summary>
    internal int clientID = -1;
    internal Guid clientGUID = Guid.Empty;
    /// <summary>
    /// When non-empty, Reset switches to this client and its database instead of the connected
    /// client.
    /// </summary>
    internal Guid defaultClientGUID = Guid.Empty;
    internal string clientName = string.Empty;
    // defaults
    internal int fiscalYearID = -1;
    internal int vatPeriodID = -1;
    internal int reportLanguageID = -1;
    internal int userID = -1;
    internal int defCountryFID = -1;
    internal int defLanguageFID = -1;
    internal int defCurrencyFID = -1;
    internal int defBankAccountFID = -1;
    internal int defDebtorPaymentTermFID = -1;
    internal int defCreditorPaymentTermFID = -1;
    internal int defCreditPaymentTypeFID = (int)PartyHelper.DefCreditPaytype;
    internal int defDebitPaymentTypeFID = (int)PartyHelper.DefDebitPaytype;
    internal int defBudgetPeriodFID = (int)TzBudgetPeriod.Cont;
    internal int defDebtorDiscountAccountFID = -1;
    internal int defCreditorDiscountAccountFID = -1;
    internal int defDebtorWriteOffAccountFID = -1;
    internal int defCreditorWriteOffAccountFID = -1;
    internal int defFeeAccountFID = -1;
    internal int defDebtorAccountFID = -1;
    internal int defCreditorAccountFID = -1;
    internal int defAccrualAccountFID = -1;
    internal int defDeferralAccountFID = -1;
    internal int defRoundDifferenceAccountFID = -1;
    internal int defShippingAccountFID = -1;
    internal int defChargeAccountFID = -1;
    internal int defDiscountAccountFID = -1;
    internal int defRepLanguageFID = -1;
    internal int defPartyCountryFID = -1;
    internal int defPartyLanguageFID = -1;
    internal int defCashAccountFID = -1;
    internal int defCostAccountFID = -1;
    internal int defRevenueAccountFID = -1;
    internal int updateNumRangeFID = -1;
    internal int currPartyNum = 1;
    internal int currSalesInvoiceNum = 1;
    internal int currPurchaseInvoiceNum = 1;
    internal string currSalesInvoiceFreeNum = string.Empty;
    internal string currPurchaseInvoiceFreeNum = string.Empty;
    internal int currReminderNum = 1;
    /// <summary>
    /// Export copies these from its settings. MinValue means unset: a New export then uses a full
    /// module export, and no MandaLink row is inserted.
    /// </summary>
    internal DateTime mandalinkDocDate = DateTime.MinValue;
    internal DateTime mandalinkModifyDate = DateTime.MinValue;
    /// <summary>
    /// When set for a new client, Import copies this template client's defaults into the new client
    /// once the main import succeeds.
    /// </summary>
    internal Guid templateClientGuid = Guid.Empty;
    // control flags
    internal bool withReporting = true;
    internal bool withUserData = true;
    internal bool canChangeCriticalDefaults = true;
    internal bool withErrorProtocol = true;
    /// <summary>
    /// Passed to TzFilter.CreateTableFilter when the work filter is built.
    /// </summary>
    internal CheckState systemDataState = CheckState.Included;
    internal bool VATSimplified;
    internal bool? addMissingCCPosting = null;
    internal int AddressNum = 0;
    internal int ReceivablesNum = 0;
    internal int PayablesNum = 0;
    internal bool isGLImport = false;
    private TzFilter importFilter;
    private TzFilter exportFilter;
    internal TzFilter TableFilter { get; set; }
    internal TzFilter importUserFilter = null;
    internal TzFilter exportUserFilter = null;

    internal bool replaceBookingText = false;
    internal decimal defAutoDiscountAmount = 0;
    internal decimal defNoReminderAmount = 0;
    internal bool updateDailyRate = true;
    internal bool controlMDISO = true;
    internal bool ignoreErrors = false;
    internal bool isClientMigration = false;
    internal bool isBackupRestore = false;
    internal bool withConfirmation = false;
    internal bool withExportValidation = true;
    internal bool isUpdateDefaults = false;
    internal bool isAnonymized = false;
    internal string strAnonymized = "Anonymized";
    /// <summary>
    /// Only Cancel is acted on here. A manager that reports errors then ends ImportCore with
    /// ConfirmWasCanceled. Continue and Break leave the error code unchanged.
    /// </summary>
    internal ErrorHandling errHandling = ErrorHandling.Cancel;
    internal bool isClientVerify = false;
    internal TzImporterActionEnum dvAction = TzImporterActionEnum.None;
    internal TzErrorProtocol notAlertedErrors = null; // If null then all errors are to be alerted.
    internal TzDocHandlingKind docHandlingKind = TzDocHandlingKind.None;
    internal TzExportDataFilter exportDataFilter;
    internal TzPreValidator validator = null;
    /// <summary>
    /// When true after ImportCore, Import either asks for confirmation or returns the error
    /// protocol with ImportWithErrors, unless ignoreErrors is set.
    /// </summary>
    internal bool ExistErrors = false;


    /// <summary>
    /// When true, the EndImport and module step is queued on TZ_CI and runs only if the queued
    /// outcome is Ok, instead of running before Import returns.
    /// </summary>
    internal bool DefferalUpdateCache { get; set; }
    /// <summary>
    /// Records one old-to-new ID entry added to a manager's IDs while a savepoint was open, so
    /// RollbackPoint can remove it again.
    /// </summary>
    internal class PointData
    {
      internal TzTableManager manager;
      internal object ID;

      public PointData(TzTableManager manager, object ID)
      {
        this.manager = manager;
        this.ID = ID;
      }
    }
    /// <summary>
    /// pointListHash maps a savepoint name to its tracked entries. points lists the open names with
    /// the innermost last.
    /// </summary>
    private readonly Hashtable pointListHash = new Hashtable();
    private readonly List<string> points = new List<string>();
    private readonly TzEventLocker lockTimer = new TzEventLocker(true);
    /// <summary>
    /// Guards currManager between ImportCore and ProgressManager.
    /// </summary>
    private readonly object syncObject = new object();
    private TzBaseManager currManager;
    /// <summary>
    /// Collects the errors of every manager run by ImportCore. Reset does not clear it.
    /// </summary>
    private List<TzErrorItem> totalErrorList = new List<TzErrorItem>();

    public enum ErrorHandling { Continue, Cancel, Break }

    /// <summary>
    /// Reset runs first, and it reads TZ_CI and builds dbm, so clientInfo must be set before it.
    /// After that, one manager and one cache table are built for each available table kind.
    /// </summary>
    public TzDataManager(TzNetClient TZ_CI, bool isLocal = true)
    {
      this.isLocal = isLocal;
      this.clientInfo = TZ_CI;
      this.Reset();

      this.hashManagers = new Hashtable();
      this.exportDataFilter = new TzExportDataFilter();

      this.ds_CashRows = new DataSet();

      // инициализируем менеджеры
      foreach (TzTable enumTable in TzFilter.AvaliableTableFilter)
      {
        // Table kinds not listed in the switch keep a null manager, but they still get a key and a
        // cache table.
        TzBaseManager manager = null;
        switch (enumTable)
        {
          case TzTable.Account: manager = new TzAccountManager(); break;
          case TzTable.AccountArea: manager = new TzAccountAreaManager(); break;
          case TzTable.Assignment: manager = new TzAssignmentManager(); break;
          case TzTable.AutoText: manager = new TzAutoTextManager(); break;
          case TzTable.Bank: manager = new TzBankManager(); break;
          case TzTable.BankAccount: manager = new TzBankAccountManager(); break;
          case TzTable.BankConnectionSettings: manager = new TzBankConnectionSettingsManager(); break;
          case TzTable.Budget: manager = new TzBudgetManager(); break;
          case TzTable.BudgetPeriod: manager = new TzBudgetPeriodManager(); break;
          case TzTable.Client: manager = new TzClientManager(); break;
          case TzTable.COA: manager = new TzCOAManager(); break;
          case TzTable.COAGridColumn: manager = new TzCOAGridColumnManager(); break;
          case TzTable.COAView: manager = new TzCOAViewManager(); break;
          case TzTable.COATreeView: manager = new TzCOATreeViewManager(); break;
          case TzTable.COATreeViewState: manager = new TzCOATreeViewStateManager(); break;
          case TzTable.FRTree: manager = new TzFRTreeManager(); break;
          case TzTable.FRTreeView: manager = new TzFRTreeViewManager(); break;
          case TzTable.FRFormulaItem: manager = new TzFRFormulaItemManager(); break;
          case TzTable.FRGroupItem: manager = new TzFRGroupItemManager(); break;
          case TzTable.Country: manager = new TzCountryManager(); break;
          case TzTable.CostCenter: manager = new TzCostCenterManager(); break;
          case TzTable.CostCenterMethod: manager = new TzCostCenterMethodManager(); break;
          case TzTable.CamtReport: manager = new TzCamtReportManager(); break;
          case TzTable.CounterDetail: manager = new TzCounterDetailManager(); break;
          case TzTable.Creditor: manager = new TzCreditorManager(); break;
          case TzTable.Currency: manager = new TzCurrencyManager(); break;
          case TzTable.CurrencyRate: manager = new TzCurrencyRateManager(); break;
          case TzTable.DataView: manager = new TzDataViewManager(); break;
          case TzTable.Debtor: manager = new TzDebtorManager(); break;
          case TzTable.DefaultText: manager = new TzDefaultTextManager(); break;
          case TzTable.Depreciation: manager = new TzDepreciationManager(); break;
          case TzTable.ESRDetail: manager = new TzESRDetailManager(); break;
          case TzTable.FiscalYear: manager = new TzFiscalYearManager(); break;
          case TzTable.Interest: manager = new TzInterestManager(); break;
          case TzTable.InterestRate: manager = new TzInterestRateManager(); break;
          case TzTable.IsDefault: manager = new TzIsDefaultManager(); break;
          case TzTable.Language: manager = new TzLanguageManager(); break;
          case TzTable.NumRange: manager = new TzNumRangeManager(); break;
          case TzTable.Partner: manager = new TzPartnerManager(); break;
          case TzTable.Party: manager = new TzPartyManager(); break;
          case TzTable.PayMethod: manager = new TzPayMethodManager(); break;
          case TzTable.PayTerm: manager = new TzPayTermManager(); break;
          case TzTable.PayTermDetail: manager = new TzPayTermDetailManager(); break;
          case TzTable.Person: manager = new TzPersonManager(); break;
          case TzTable.PartyProduct: manager = new TzPartyProductManager(); break;
          case TzTable.PaymentOrder: manager = new TzPaymentOrderManager(); break;
          case TzTable.StandingOrder: manager = new TzStandingOrderManager(); break;
          case TzTable.StandingOrderInvoice: manager = new TzStandingOrderInvoiceManager(); break;
          case TzTable.RecurrentTransaction: manager = new TzRecurrentTransactionManager(); break;
          case TzTable.RecurrentTransactionLink: manager = new TzRecurrentTransactionLinkManager(); break;
          case TzTable.Reminder: manager = new TzReminderManager(); break;
          case TzTable.ReminderDetail: manager = new TzReminderDetailManager(); break;
          case TzTable.ReminderFee: manager = new TzReminderFeeManager(); break;
          case TzTable.ReminderMessage: manager = new TzReminderMessageManager(); break;
          case TzTable.ReminderMessageTitle: manager = new TzReminderMessageTitleManager(); break;
          case TzTable.RepLanguage: manager = new TzRepLanguageManager(); break;
          case TzTable.Report: manager = new TzReportManager(); break;
          case TzTable.ReportBody: manager = new TzReportBodyManager(); break;
          case TzTable.ReportFilter: manager = new TzReportFilterManager(); break;
          case TzTable.ReportFilterBody: manager = new TzReportFilterBodyManager(); break;
          case TzTable.ReportString: manager = new TzReportStringManager(); break;
          case TzTable.ReportTitle: manager = new TzReportTitleManager(); break;
          case TzTable.ReportTransaction: manager = new TzReportTransactionManager(); break;
          case TzTable.Template: manager = new TzTemplateManager(); break;
          case TzTable.TemplateSettings: manager = new TzTemplateSettingsManager(); break;
          case TzTable.TemplateRecord: manager = new TzTemplateRecordManager(); break;
          case TzTable.Transaction: manager = new TzTransactionManager(); break;
          case TzTable.UserAccount: manager = new TzUserAccountManager(); break;
          case TzTable.UserClient: manager = new TzUserClientManager(); break;
          case TzTable.UserFiscalYear: manager = new TzUserFiscalYearManager(); break;
          case TzTable.UserGroup: manager = new TzUserGroupManager(); break;
          case TzTable.VAT: manager = new TzVATManager(); break;
          case TzTable.VATGroup: manager = new TzVATGroupManager(); break;
          case TzTable.VATGroupDetail: manager = new TzVATGroupDetailManager(); break;
          case TzTable.VATPeriod: manager = new TzVATPeriodManager(); break;
          case TzTable.VATPeriodGroup: manager = new TzVATPeriodGroupManager(); break;
          case TzTable.VATRate: manager = new TzVATRateManager(); break;
          case TzTable.ZIP: manager = new TzZIPManager(); break;
        }

        if (manager != null)
          manager.DataManager = this;
        this.hashManagers.Add(enumTable, manager);

        // The cache table's schema comes from a fresh TzDataRow of the kind. On a remote server, a
        // table manager's key columns become its PrimaryKey.
        DataTable cashDataTable = new TzDataRow(enumTable).ExportToDataTable();
        if (!this.isLocal && manager is TzTableManager)
          cashDataTable.PrimaryKey = (manager as TzTableManager).KeyColumns;
        this.ds_CashRows.Tables.Add(cashDataTable);
      }

      this.strAnonymized = TZ_CI.LocalizeString(160171, "Anonymized");
    }

    internal SaR SaR { get { return this.sar; } }
    internal DataSet DS_IN { get { return this.ds_in; } }
    internal DataSet DS_OUT { get { return this.ds_out; } }
    internal TzNetClient TZ_CI { get { return this.clientInfo; } }
    internal TzExportDataFilter ExportDataFilter { get { return this.exportDataFilter; } }
    internal TzImportKind ImportKind { get { return this.importKind; } }
    internal TzExportKind ExportKind { get { return this.exportKind; } }

    internal bool IsNewClient { get { return this.isNewClient; } }
    internal bool IsLocal { get { return this.isLocal; } }
    internal bool IsFirstFY { get { return this.isFirstFY; } }
    internal DateTime DateBegin { get { return this.dateBegin; } }
    internal DateTime DateEnd { get { return this.dateEnd; } }
    internal DateTime DocDateBegin { get { return this.docDateBegin; } }
    internal DateTime DocDateEnd { get { return this.docDateEnd; } }

    internal TzFilter ImportFilter { get { return this.importFilter; } }
    internal TzFilter ExportFilter { get { return this.exportFilter; } }

    /// <summary>
    /// True only when no list of non-alerted errors is set.
    /// </summary>
    internal bool AlertErrorProtocol { get { return (notAlertedErrors == null); } }

    /// <summary>
    /// Проверяет входные значения
    /// </summary>
    /// <param name="TZ_CI"></param>
    /// <param name="table">Входная таблица</param>
    /// <param name="rowsCount">Ожидаемое количество строк во входной таблице</param>
    /// <returns>TzCommandError.Ok или TzCommandError.InvalidArguments</returns>
    public static TzCommandError CheckInputValues(INetClient TZ_CI, Enum table, int rowsCount, TzFilter fieldFilter)
    {
      string tableName = TzTableProvider.Instance.GetTableName(table);
      return CheckInputValues(TZ_CI, table, tableName, rowsCount, fieldFilter, true);
    }

    /// <summary>
    /// The same checks as CheckInputValues, with required set to false; that flag is only passed on
    /// to the ErrorHelper calls.
    /// </summary>
    public static TzCommandError CheckOptionalInputValues(INetClient TZ_CI, Enum table, int rowsCount, TzFilter fieldFilter)
    {
      string tableName = TzTableProvider.Instance.GetTableName(table);
      return CheckInputValues(TZ_CI, table, tableName, rowsCount, fieldFilter, false);
    }

    /// <summary>
    /// The checks run in a fixed order, and the first failure is returned: table present, row
    /// count, each field present with the exact column type, then every row's string lengths and
    /// non-null values for other types.
    /// </summary>
    private static TzCommandError CheckInputValues(INetClient TZ_CI, Enum table, string tableName, int rowsCount, TzFilter fieldFilter, bool required = true)
    {
      DataTable dt = TZ_CI.ds_in.Tables[tableName];
      if (dt == null)
        return ErrorHelper.InvalidInputTableName(tableName, required);

      // A rowsCount of 0 or less skips the row count check; "at least one of the fields" needs a row.
      bool anyOf = rowsCount == ErrMsgCondition.AT_LEAST_ONE_ELEM_IS_MANDATORY;
      // With rowsCount 2, a table of 3 rows fails. With rowsCount 0, any count passes. In
      // at-least-one mode, only an empty table fails.
      if (anyOf ? dt.Rows.Count == 0 : rowsCount > 0 && dt.Rows.Count != rowsCount)
        return ErrorHelper.InvalidInputRowsCount(dt, rowsCount, required);

      // The row is used only for field metadata: name, type, and minimum and maximum string
      // length.
      TzDataRow row = new TzDataRow(table);
      if (anyOf)
      {
        // Only the fields that the table holds are checked, and it must hold one at least.
        TzFilter given = TzFilter.EmptyFilter;
        string names = string.Empty;
        foreach (Enum enumField in fieldFilter)
        {
          // names lists every requested field, such as "a, b", for the error when none of them is
          // present.
          names += (names.Length == 0 ? string.Empty : ", ") + row[enumField].Name;
          if (dt.Columns.Contains(row[enumField].Name))
            given |= enumField;
        }
        if (!given.Any())
          return ErrorHelper.InvalidInputFieldName(dt, names, required);
        fieldFilter = given;
      }
      foreach (Enum enumField in fieldFilter)
      {
        string fieldName = row[enumField].Name;
        Type fieldType = row[enumField].Type;

        //--- проверяем поле fieldName во входной таблице dtName
        if (!dt.Columns.Contains(fieldName))
          return ErrorHelper.InvalidInputFieldName(dt, fieldName, required);

        // Types must match exactly. For example, an Int64 column for an Int32 field fails.
        if (dt.Columns[fieldName].DataType != fieldType)
          return ErrorHelper.InvalidInputFieldType(dt, fieldName, fieldType, required);
      }

      foreach (DataRow curDR in dt.Rows)
      {
        foreach (Enum enumField in fieldFilter)
        {
          string fieldName = row[enumField].Name;

          if (row[enumField].Type == typeof(string))
          {
            // A bound of 0 or less means no limit. With min 1 and max 10, a null value counts as
            // "" of length 0 and fails, while "  abc " trims to length 3 and passes.
            int minSymbols = row[enumField].minSymbols;
            int maxSymbols = row[enumField].maxSymbols;

            string strValue = string.Empty;
            if (!curDR.IsNull(fieldName))
              strValue = ((string)curDR[fieldName]).Trim();
            int len = strValue.Length;
            if ((minSymbols <= 0 || len >= minSymbols) &&
                (maxSymbols <= 0 || len <= maxSymbols))
              continue;
            return ErrorHelper.InvalidInputFieldLength(dt, strValue, fieldName, minSymbols, maxSymbols, len, required);
          }
          else if (curDR.IsNull(fieldName))
          {
            // A null in a non-string field returns a bare InvalidArguments with no detail from
            // ErrorHelper.
            return TzCommandError.InvalidArguments;
          }
        }
      }

      return TzCommandError.Ok;
    }

    /// <summary>
    /// Проверяет входные значения
    /// </summary>
    /// <param name="TZ_CI"></param>
    /// <param name="tableName">Имя входной таблицы</param>
    /// <param name="rowsCount">Ожидаемое количество строк во входной таблице</param>
    /// <param name="columns">Список ожидаемых строковых полей таблицы.</param>
    /// <returns>TzCommandError.Ok или TzCommandError.InvalidArguments</returns>
    public static TzCommandError CheckInputValues(INetClient TZ_CI, string tableName, int rowsCount, params string[] columns)
    {
      return CheckInputValues(true, TZ_CI, tableName, rowsCount, columns);
    }

    public static TzCommandError CheckOptionalInputValues(INetClient TZ_CI, string tableName, int rowsCount, params string[] columns)
    {
      return CheckInputValues(false, TZ_CI, tableName, rowsCount, columns);
    }

    /// <summary>
    /// Checks only the table, the row count (when rowsCount is above 0), that each column is
    /// present, and that no value is null. It does not check types or lengths.
    /// </summary>
    private static TzCommandError CheckInputValues(bool required, INetClient TZ_CI, string tableName, int rowsCount, params string[] columns)
    {
      DataTable dt = TZ_CI.ds_in.Tables[tableName];
      if (dt == null)
        return ErrorHelper.InvalidInputTableName(tableName, required);

      if (rowsCount > 0 && dt.Rows.Count != rowsCount)
        return ErrorHelper.InvalidInputRowsCount(dt, rowsCount, required);

      foreach (string curColumn in columns)
      {
        if (!dt.Columns.Contains(curColumn))
          return ErrorHelper.InvalidInputFieldName(dt, curColumn, required);
      }

      foreach (DataRow curDR in dt.Rows)
      {
        foreach (string curColumn in columns)
        {
          if (curDR.IsNull(curColumn))
          {
            return TzCommandError.InvalidArguments;
          }
        }
      }

      return TzCommandError.Ok;
    }

    // pk1395: валидация строки, приходящей с клиента
    public static TzCommandError CheckRow(TzDataRow row)
    {
      foreach (Enum enumField in row.TableInfo.FilterPrimary)
      {
        string fieldName = row[enumField].Name;

        if (row[enumField].Type == typeof(string))
        {
          int minSymbols = row[enumField].minSymbols;
          int maxSymbols = row[enumField].maxSymbols;
          string strValue = row[enumField].StringTrimValue;
          int len = strValue.Length;
          if ((minSymbols > 0 && len < minSymbols) || (maxSymbols > 0 && len > maxSymbols))
          {
            return ErrorHelper.InvalidInputFieldLength(row.ExportPrimaryToDataTable(), strValue, fieldName, minSymbols, maxSymbols, len, true);
          }
        }
      }
      return TzCommandError.Ok;
    }

    /// <summary>
    /// Sets TableFilter as a side effect. It depends on isNewClient and systemDataState, so callers
    /// set those first.
    /// </summary>
    private TzFilter CreateWorkFilter(TzFilter filter)
    {
      this.TableFilter = TzFilter.CreateTableFilter(filter, this.IsNewClient, this.systemDataState);
      return TzFilter.CreateWorkFilter(this.TableFilter);
    }

    /// <summary>
    /// Translates an incoming ID to its stored ID. Invoices are looked up first in the transaction
    /// manager's hashInvoices, then in the table manager's IDs map. Failing that, the database is
    /// queried by primary key, limited to this client when the table has a client key, and a single
    /// match is cached via AddElement. Kinds without a manager are queried only when local. The
    /// result is false when nothing matches, when more than one row matches, or when the query
    /// fails.
    /// </summary>
    private bool FindIDCore(TzTable tableEnum, object ID, ref object ID_New, bool allowDB_IDs)
    {
      if (tableEnum == TzTable.Invoice)
      {
        var transactionManager = (TzTransactionManager)this.GetManager(TzTable.Transaction);
        // The Hashtable indexer returns null for a missing key, so an invoice not in hashInvoices
        // falls through to the Invoice manager lookup.
        var memoryInvElemID = transactionManager.hashInvoices[ID];
        if (memoryInvElemID != null)
        {
          ID_New = memoryInvElemID;
          return true;
        }
      }
      bool res = false;
      TzTableManager curManager = (TzTableManager)this.GetManager(tableEnum);
      if (curManager != null)
      {
        object new_ID = curManager.IDs[ID];
        if (new_ID != null)
        {
          ID_New = new_ID;
          res = true;
        }
        else if ((this.IsLocal || isClientVerify) | allowDB_IDs)
        {
          dbm.Table = tableEnum;
          // Only the primary key column is selected, so dt.Rows[0][0] is the stored ID.
          dbm.SelFlt = dbm.SelFlt.Empty | dbm.DataRow.PKeyEnum;
          dbm.Criteria.Add(dbm.DataRow.PKeyEnum, TzSQLOperator.Equal, ID, true);
          if (curManager.isHaveClientFID)
            dbm.Criteria.Add(curManager.enumClientFID, TzSQLOperator.Equal, this.clientID, true);
          DataTable dt = null;
          TzCommandError err = dbm.dbSelect(out dt);
          // A failed query returns false, the same as not found.
          if (err != TzCommandError.Ok)
            return res;

          res = (dt.Rows.Count == 1);
          if (res)
          {
            ID_New = dt.Rows[0][0];
            curManager.AddElement(ID, ID_New);
          }
        }
      }
      else if (this.IsLocal)
      {
        dbm.Table = tableEnum;
        dbm.SelFlt = dbm.SelFlt.Empty | dbm.DataRow.PKeyEnum;
        dbm.Criteria.Add(dbm.DataRow.PKeyEnum, TzSQLOperator.Equal, ID, true);
        if (dbm.DataRow.Contains("clientFID"))
          dbm.Criteria.Add(dbm.DataRow["clientFID"].Enum, TzSQLOperator.Equal, this.clientID, true);
        DataTable dt = null;
        TzCommandError err = dbm.dbSelect(out dt);
        if (err != TzCommandError.Ok)
          return res;

        res = (dt.Rows.Count == 1);
        if (res)
          ID_New = dt.Rows[0][0];
      }

      return res;
    }

    /// <summary>
    /// Returns null both for unknown table kinds and for kinds that have no manager.
    /// </summary>
    public TzBaseManager GetManager(TzTable tableEnum)
    {
      object obj = this.hashManagers[tableEnum];
      if (obj != null)
        return (TzBaseManager)obj;
      return null;
    }

    /// <summary>
    /// Runs a full import of ds: reset, optional pre-validation, defaults, work filter, ImportCore,
    /// template defaults, balance recalculation, error handling, EndImport and module import, and
    /// then the server-side user and client updates. Any failing step returns its error at once,
    /// except the user-assignment and client-switch steps, whose errors are only logged.
    /// </summary>
    public TzCommandError Import(TzImportKind importKind, TzFilter filter, DataSet ds, bool isNewDB = false)
    {
      // Rereads the client context and builds a new dbm, so queries from an earlier call do not
      // carry over.
      this.Reset();

      TzQueryAttachment attachment = this.TZ_CI.readQuery.Attachments["clientDocs"];
      if (attachment != null)
        attachment.removable = true;

      TzCommandError err = TzCommandError.Ok;

      this.importKind = importKind;
      this.importUserFilter = new TzFilter(filter);
      // New is always treated as a new client. All counts as new only when a Client table with
      // rows is present and the filter includes Client. Every other kind counts as existing.
      this.isNewClient = importKind == TzImportKind.New ||
                         importKind == TzImportKind.All &&
                         ds.Tables.Contains("Client") &&
                         ds.Tables["Client"].Rows.Count > 0 &&
                         filter.Contains(TzTable.Client);

      // Pre-validation runs only on the server. It is needed as soon as any recognised table lacks
      // its key column or has a column in its FilterValidation; table names the provider does not
      // know are ignored.
      if (withValidation && !isLocal)
      {
        bool validationReqiured = false;
        //check input data on requried validation
        foreach (DataTable curDataTable in ds.Tables)
        {
          TzTableInfo curTableInfo = TzTableProvider.Instance[curDataTable.TableName];
          if (curTableInfo != null)
          {
            if (!curDataTable.Columns.Contains(curTableInfo.settingsAttribute.KeyEnumName))
            {
              validationReqiured = true;
              break;
            }

            foreach (DataColumn curColumn in curDataTable.Columns)
            {
              if (curTableInfo.AllStringEnum.ContainsKey(curColumn.ColumnName))
              {
                Enum byteEnum = curTableInfo.AllStringEnum[curColumn.ColumnName];

                if (curTableInfo.FilterValidation.Contains(byteEnum))
                {
                  validationReqiured = true;
                  break;
                }
              }
            }

            // Leaves the outer loop once the inner column loop has found a reason to validate.
            if (validationReqiured) break;
          }
        }

        if (validationReqiured && TzPreValidator.IsValidatable(ds))
        {
          // A new client is validated against an empty GUID, and an existing one against the
          // connected client's GUID.
          if (this.isNewClient)
            this.validator = new TzPreValidator(TZ_CI, Guid.Empty, -1, -1, filter);
          else
            this.validator = new TzPreValidator(TZ_CI, TZ_CI.ClientGUID, -1, -1, filter);
          err = validator.Validate(ds);

          if (err != TzCommandError.Ok)
            return err;

          // After validation, every table in ds that the provider recognises joins the filter,
          // even tables the caller did not list.
          foreach (DataTable table in ds.Tables)
          {
            string name = table.TableName;
            var tableInfo = TzTableProvider.Instance[name];
            if (tableInfo != null)
            {
              filter |= tableInfo.Table;
            }
          }

          // Debug-only dump of the validated set; write errors are ignored.
          if (TzTypesSettings.isDebugMode)
          {
            try
            {
              ds.WriteXml(TzTypesSettings.GetTempFileFullPath("ValidationDS.xml", true));
            }
            catch { }
          }
        }
      }


      // Defaults are loaded here only for an existing client.
      if (!this.isNewClient)
      {
        err = ((TzIsDefaultManager)this.GetManager(TzTable.IsDefault)).GetDefaults();
        if (err != TzCommandError.Ok)
          return err;
      }

      // DataSet.Clear removes rows but keeps the tables and their schema, so the FindRow cache
      // starts empty for each import.
      this.ds_CashRows.Clear();

      // инициализация входного, выходного и временного DataSet'а
      this.ds_in = ds;
      // Replaces any earlier Statistics output table with a new one holding a single blank row.
      if (!this.isLocal)
      {
        if (this.TZ_CI.ds_out.Tables.Contains("Statistics"))
          this.TZ_CI.ds_out.Tables.Remove("Statistics");
        DataTable statTable = this.TZ_CI.ds_out.Tables.Add("Statistics");
        DataRow statRow = statTable.NewRow();
        statTable.Rows.Add(statRow);
      }

      // remove old balance data
      if (isClientVerify)
      {
        // The client's stored balance rows are deleted before import. The balances are
        // recalculated by UpdateClientBalance after the import succeeds.
        this.dbm.Table = TzTable.InvoiceBalanceFrn;
        this.dbm.Criteria.Add(TzInvoiceBalanceFrnFilter.ClientID, TzSQLOperator.Equal, this.clientID, true);
        err = this.dbm.dbDelete();
        if (err != TzCommandError.Ok)
          return err;
      }

      // устанавливаем границы фильтра и образуем рабочий фильтр
      this.importFilter = CreateWorkFilter(filter);
      // Expands the work filter into each manager's GetTables list; on the server with reporting
      // on, this list is sent as a Manager table.
      List<TzTable> tableList = this.GetTableList(this.importFilter);

      // сообщаем о списке таблиц серверу
      if (!this.IsLocal && this.withReporting)
      {
        using (TzQuery query = this.TZ_CI.CreateQuery(TzCommand.SetManager))
        {
          query.QueryType = TzQueryType.Tunnel;
          query.Cmd = TzCommand.ClientCommand;

          DataTable dt = query.DS.Tables.Add("Manager");
          dt.Columns.Add("table", typeof(int));
          foreach (TzTable tableEnum in tableList)
          {
            DataRow row = dt.NewRow();
            row["table"] = tableEnum;
            dt.Rows.Add(row);
          }
          this.TZ_CI.SendQuery(query);
        }
      }

      // импорт
      err = this.ImportCore(out var managers);
      if (err != TzCommandError.Ok)
        return err;

      //completion
      if (IsNewClient && this.templateClientGuid != Guid.Empty)
      {
        // The template's defaults are prepared into a separate DataSet. They are then imported
        // through a second, non-local TzDataManager for the new client, which inherits
        // ignoreErrors.
        using(var defaultsImportSet = new DataSet())
        {
          var defaultsExportManager = new TzDefaultsManager(this.TZ_CI);
          err = defaultsExportManager.PrepareDefaults(true, this.templateClientGuid, this.clientID, this.clientGUID, defaultsImportSet, this.dbm);
          if (err != TzCommandError.Ok)
            return err;
          var defaultsImportManager = new TzDataManager(this.TZ_CI, false)
          {
            ignoreErrors = this.ignoreErrors
          };
          err = defaultsImportManager.ImportDefaults(defaultsImportSet, this.clientID);
          if (err != TzCommandError.Ok)
            return err;
        }
      }
      //completion
      if (isClientVerify)
      {
        TzBalanceRecalculator tzBalanceRecalculator = new TzBalanceRecalculator(this.TZ_CI);
        err = tzBalanceRecalculator.UpdateClientBalance(this.clientID, out _);
        if (err != TzCommandError.Ok)
          return err;
      }

      // Returning from this block skips EndImport, the module import and all of the server-side
      // updates below.
      if (ExistErrors)
      {
        if (withConfirmation)
        {
          if (!TZ_CI.ConfirmImport())
          {
            err = TzCommandError.ConfirmWasCanceled;
            return err;
          }
        }
        else if (!ignoreErrors)
        {
          // Merges any ErrorProtocol table already in ds_out with the collected errors, and
          // replaces it with a single combined table.
          TzErrorProtocol ep = new TzErrorProtocol(TzTable.ErrorProtocol);
          if (TZ_CI.ds_out.Tables.Contains("ErrorProtocol"))
          {
            ep.RefreshFromTable(TZ_CI.ds_out.Tables["ErrorProtocol"]);
            TZ_CI.ds_out.Tables.Remove("ErrorProtocol");
          }
          foreach (var item in totalErrorList)
          {
            ep.Add(item);
          }
          TZ_CI.ds_out.Tables.Add(ep.ToDataTable());

          err = TzCommandError.ImportWithErrors;
          return err;
        }
      }

      if (DefferalUpdateCache)
      {
        TZ_CI.QueueMethod((e, x) =>
        {
          if (e == TzCommandError.Ok)
            EndImportAndImportModulesData(managers, ds);
        }, null);
      }
      else
        EndImportAndImportModulesData(managers, ds);

      // вносим изменения клиента в Master БД, сообщаем об изменениях остальным клиентам и формируем выходные данные
      if (!this.IsLocal)
      {
        // Collects the clients that receive SendGlobalClients at the end, with no duplicates.
        var alteredClients = new List<INetClient>();
        if (this.IsNewClient)
        {
          // GUID клиента не задан внутри дампа или клиент импотируется новым (REST).
          if (!isBackupRestore && !isClientMigration)
          {
            // обновляем UserClient
            var DBID = this.TZ_CI.sqlHelper.DBID; // Not used

            // The users to assign are active auto-assign users, plus the logged-in user when this
            // is not a system login; that user is put first only if not already in the list.
            var usersForAssign = this.TZ_CI.sqlHelper.UserAccounts.Where(u => u.isAutoAssign && !u.isInactive || !this.TZ_CI.IsSysLogin && u.login.EqualNoCase(this.TZ_CI.Login, false)).ToList();
            if (!this.TZ_CI.IsSysLogin)
            {
              var currentUser = this.TZ_CI.sqlHelper.UserAccounts.SingleOrDefault(u => u.login.EqualNoCase(this.TZ_CI.Login, false));
              if (currentUser != null && !usersForAssign.Contains(currentUser))
                usersForAssign.Insert(0, currentUser);
            }
            // One UserClient row per user, holding login, group name and the new client GUID. A
            // failure is logged and treated as Ok.
            if (usersForAssign.Count > 0)
            {
              using (var uaDataSet = new DataSet())
              {
                var uaDataTable = uaDataSet.Tables.Add("UserClient");
                uaDataTable.Columns.Add("userLogin", typeof(string));
                uaDataTable.Columns.Add("userGroupName", typeof(string));
                uaDataTable.Columns.Add("clientGUID", typeof(Guid));

                foreach (var user in usersForAssign)
                {
                  uaDataTable.Rows.Add(new object[] { user.login, user.userGroupName, this.clientGUID });
                }

                err = this.TZ_CI.bllSetUsedClient(uaDataSet, alteredClients);
                if (err != TzCommandError.Ok)
                {
                  TzServer.LogMessage(null, "Import - bllSetUsedClient err: " + err.ToString());
                  err = TzCommandError.Ok;
                }
              }
            }

            // формируем выходные данные
            this.dbm.Table = TzTable.Client;
            // Adds the newly created client's row, found by GUID, to the output.
            this.dbm.SelFlt = this.dbm.SelFlt.All;
            this.dbm.Criteria.Add(TzClientFilter.ClientGUID, TzSQLOperator.Equal, this.clientGUID, true);
            TzDataTable dt = null;
            err = this.dbm.dbSelect(out dt);
            if (err != TzCommandError.Ok)
              return err;
            this.TZ_CI.AddOutTable(dt);
          }

          // меняем клиента только тогда, когда userID не нулевой
          if (userID != -1)
          {
            // Makes the new client the user's default, switches to it, and applies the user-client
            // settings. Each step runs only if the one before succeeded, and a failure is only
            // logged.
            Guid cliGUID = this.clientGUID;
            err = this.TZ_CI.SetDefaultClient(ref cliGUID, this.TZ_CI.Login);
            if (err == TzCommandError.Ok)
            {
              err = this.TZ_CI.SetClient(this.clientGUID);
              if (err == TzCommandError.Ok)
              {
                err = this.TZ_CI.ApplyUserClient();
              }
            }
            if (err != TzCommandError.Ok)
            {
              TzServer.LogMessage(null, "Import - err: " + err.ToString());
              err = TzCommandError.Ok;
            }
          }
        }
        else
        {
          // For an existing client, only the last time stamp is updated, and a failure here aborts
          // the import.
          err = this.TZ_CI.UpdateLastTimeStamp();
          if (err != TzCommandError.Ok)
            return err;
        }

        if (isSendGlobalDataNeeded)
        {
          var globalClient = TZ_CI.Server.FindClientsByClientGUID(clientGUID);
          foreach (var client in globalClient)
          {
            if (!alteredClients.Contains(client))
              alteredClients.Add(client);
          }
        }

        var sendGlobalDataAction = new System.Action(() =>
        {
          foreach (var client in alteredClients)
          {
              client.SendGlobalClients(this.TZ_CI);
          }
        });

        // For a migration, the notification is queued and sent only if the queued outcome is Ok.
        if (isClientMigration)
        {
          TZ_CI.QueueMethod((e, x) =>
          {
            if (e == TzCommandError.Ok)
              sendGlobalDataAction();
          }, null);
        }
        else
          sendGlobalDataAction();

        // Reports, as a single row, whether a new client was created and its GUID.
        var dtImportInfo = new DataTable("ImportInfo");
        dtImportInfo.Columns.Add("isNewClient", typeof(bool));
        dtImportInfo.Columns.Add("clientGUID", typeof(Guid));
        var dr = dtImportInfo.NewRow();
        dr["isNewClient"] = this.IsNewClient;
        dr["clientGUID"] = this.clientGUID;
        dtImportInfo.Rows.Add(dr);
        TZ_CI.AddOutTable(dtImportInfo);
      }

      return err;
    }

    /// <summary>
    /// Calls EndImport on each manager in order. For New and Backup imports, it then copies the
    /// old-to-new ID maps of accounts, COA tree views, cost centers, reports and transactions into
    /// typed dictionaries and passes them with ds to the module importer, blocking on Wait. A map
    /// whose manager did not run stays empty.
    /// </summary>
    private void EndImportAndImportModulesData(IEnumerable<TzBaseManager> managers, DataSet ds)
    {
      foreach (TzBaseManager curManager in managers)
        curManager.EndImport();


      if (this.importKind == TzImportKind.New || this.importKind == TzImportKind.Backup)
      {
        System.Threading.CancellationToken cancellationToken = System.Threading.CancellationToken.None;

        IDictionary<int, int> hashAccountEntitysFat = new Dictionary<int, int>();
        IDictionary<int, int> hashCoatreeViewsFat = new Dictionary<int, int>();
        IDictionary<int, int> hashCostCentersFat = new Dictionary<int, int>();
        IDictionary<Guid, Guid> hashReports = new Dictionary<Guid, Guid>();
        IDictionary<Guid, Guid> hashTransactions = new Dictionary<Guid, Guid>();

        foreach (var curManager in managers)
        {
          if (curManager is TzReportTransactionManager trm)
            hashReports = trm.hashReports.Cast<DictionaryEntry>()
              .ToDictionary(key => (Guid)key.Key, value => (Guid)value.Value);
          else if (curManager is TzTransactionManager tm)
            hashTransactions = tm.hashTransactions.Cast<DictionaryEntry>()
              .ToDictionary(key => (Guid)key.Key, value => (Guid)value.Value);
          else if (curManager is TzAccountManager am)
            hashAccountEntitysFat = am.IDs.Cast<DictionaryEntry>()
              .ToDictionary(key => (int)key.Key, value => (int)value.Value);
          else if (curManager is TzCOATreeViewManager ctvm)
            hashCoatreeViewsFat = ctvm.IDs.Cast<DictionaryEntry>()
              .ToDictionary(key => (int)key.Key, value => (int)value.Value);
          else if (curManager is TzCostCenterManager ccm)
            hashCostCentersFat = ccm.IDs.Cast<DictionaryEntry>()
              .ToDictionary(key => (int)key.Key, value => (int)value.Value);
        }

        using (var scope = ServerServiceLocator.CreateLegacyModuleScope())
        {
          scope.ServiceProvider.GetRequiredService<Obbenix.Fa.BuildingBlocks.Application.Import.IImporter>()
            .ImportToDataSet(this.clientGUID, ds, new ImportedIdsDictionary(
                    hashAccountEntitysFat,
                    hashCoatreeViewsFat,
                    hashCostCentersFat,
                    hashReports,
                    hashTransactions), cancellationToken).Wait();
        }
      }
    }
    /// <summary>
    /// Runs the managers in importFilter order. PreImport, Import and PostImport each run only if
    /// the step before returned Ok, with StartManager and StopManager around them when reporting on
    /// the server. Each manager's errors are appended to totalErrorList before its result is
    /// checked, and the first non-Ok result ends the loop.
    /// </summary>
    private TzCommandError ImportCore(out List<TzBaseManager> managers)
    {
      managers = new List<TzBaseManager>();
      TzCommandError err = TzCommandError.Ok;
      // импортируем данные из таблиц по порядку
      foreach (TzTable curTableEnum in this.importFilter)
      {
        // currManager is written under the lock because ProgressManager reads it under the same
        // lock.
        lock (syncObject)
        {
          this.currManager = this.GetManager(curTableEnum);
        }
        if (this.currManager != null)
        {
          managers.Add(currManager);

          if (!this.IsLocal && this.withReporting)
            this.currManager.StartManager();

          err = this.currManager.PreImport();
          if (err == TzCommandError.Ok)
            err = this.currManager.Import();
          if (err == TzCommandError.Ok)
            err = this.currManager.PostImport();

          if (!this.IsLocal && this.withReporting)
            this.currManager.StopManager(err);

          //pk3242
          totalErrorList.AddRange(currManager.errors);

          // With Cancel handling, a manager that reports errors stops the import even when its own
          // steps returned Ok.
          if (currManager.isExistErrors)
          {
            if (this.errHandling == ErrorHandling.Cancel)
              err = TzCommandError.ConfirmWasCanceled;
          }

          if (err != TzCommandError.Ok)
            return err;
        }
      }

      return err;
    }

    /// <summary>
    /// Also leaves currManager set to the last manager visited, without taking the lock.
    /// </summary>
    private List<TzTable> GetTableList(TzFilter filter)
    {
      List<TzTable> tableList = new List<TzTable>();
      foreach (TzTable enumTable in filter)
      {
        this.currManager = this.GetManager(enumTable);
        if (this.currManager != null)
          tableList.AddRange(this.currManager.GetTables());
      }

      return tableList;
    }

    /// <summary>
    /// Импортирует дефолты для клиента
    /// </summary>
    /// <param name="clientID">Идентификатор клиента, для которого импортируются дефолты</param>
    internal TzCommandError ImportDefaults(DataSet ds, int clientID)
    {
      // Only the global parameters are reset, not the client context; clientID is then set from
      // the argument.
      this.ResetGlobalParams();

      TzFilter filter = TzFilter.EmptyFilter;
      List<string> tableNames = new List<string>();
      // Only tables that have rows and whose names match a known table kind go into the filter.
      foreach (DataTable dt in ds.Tables)
      {
        if (dt.Rows.Count > 0)
          tableNames.Add(dt.TableName);
      }
      foreach (TzTable tableEnum in TzFilter.AvaliableTableFilter)
      {
        if (tableNames.Contains(TzTableProvider.Instance.GetTableName(tableEnum)))
          filter |= tableEnum;
      }

      // Defaults import runs without validation or user data, and may not change critical
      // defaults; these flags stay set on this instance.
      withValidation = false;
      withUserData = false;
      this.clientID = clientID;
      this.canChangeCriticalDefaults = false;

      this.importKind = TzImportKind.All;
      this.importFilter = CreateWorkFilter(filter);
      this.importUserFilter = new TzFilter(filter);
      this.ds_in = ds;

      TzCommandError err = ((TzIsDefaultManager)this.GetManager(TzTable.IsDefault)).GetDefaults();
      if (err != TzCommandError.Ok) return err;

      err = ImportCore(out _);

      return err;
    }

    /// <summary>
    /// Copies the settings into fields, builds the work filter, looks up the client's GUID, and
    /// runs each manager's Export in filter order. It then adds module data, the MandaLink marker,
    /// validation data, user-data pruning and the Info table, and returns at the first error.
    /// </summary>
    internal TzCommandError Export(TzExportSettings settings, DataSet ds)
    {
      TzCommandError err = TzCommandError.Ok;
      this.exportUserFilter = new TzFilter(settings.TableFilter);
      this.mandalinkDocDate = settings.MandalinkDocDate;
      this.mandalinkModifyDate = settings.MandalinkModifyDate;
      this.exportKind = settings.ExportKind;
      this.systemDataState = settings.SystemDataState;
      this.withUserData = settings.WithUserData;
      this.isAnonymized = settings.IsAnonymized;
      this.ds_out = ds;
      this.exportFilter = CreateWorkFilter(settings.TableFilter);

      // определяем access, может равняться проверяемому клиенту, а также может равняться Global
      if (clientID != -1)
      {
        this.dbm.Table = TzTable.Client;
        this.dbm.SelFlt = this.dbm.SelFlt.Empty | TzClientFilter.ClientGUID | TzClientFilter.VersionID;
        this.dbm.Criteria.Add(TzClientFilter.ClientID, TzSQLOperator.Equal, this.clientID, true);
        this.dbm.SelFlt = this.dbm.SelFlt.Empty | TzClientFilter.ClientGUID | TzClientFilter.VersionID | TzClientFilter.FYEndLock;
        TzDataTable clientTable = null;
        err = this.dbm.dbSelect(out clientTable);
        if (err != TzCommandError.Ok)
          return err;

        // clientID must match a client row, otherwise Rows[0] throws.
        this.clientGUID = clientTable.Rows[0][TzClientFilter.ClientGUID].GuidValue;
        var clietRow = clientTable.Rows[0];
        var clientVersionID = clietRow[TzClientFilter.VersionID].StringTrimValue;
        TzVersion clientVersion = new TzVersion(clientVersionID);
      }

      // экспортируем данные из таблиц по порядку
      foreach (TzTable curTableEnum in this.exportFilter)
      {
        // Stops at the first manager that fails.
        TzBaseManager curManager = this.GetManager(curTableEnum);
        if (curManager != null)
        {
          err = curManager.Export();
          if (err != TzCommandError.Ok)
            return err;
        }
      }
      if (settings.ExportKind == TzExportKind.All
        || settings.ExportKind == TzExportKind.New)
      {
        // A New export with a MandaLink doc date exports modules from that date. Every other case,
        // including New with a MinValue date, is a full export carrying the new-client-template
        // flag.
        Obbenix.Fa.BuildingBlocks.Application.Import.ModuleExportSettings moduleExportSettings =
          (settings.ExportKind == TzExportKind.New && this.mandalinkDocDate != DateTime.MinValue) ?
            new(this.mandalinkDocDate) :
            ModuleExportSettings.FullExport with { NewTenantFromTemplate = settings.isNewClientTemplate };

        using (var scope = ServerServiceLocator.CreateLegacyModuleScope())
        {
          scope.ServiceProvider.GetRequiredService<Obbenix.Fa.BuildingBlocks.Application.Import.IExporter>()
            .ExportToDataSet(this.clientGUID, ds, moduleExportSettings, CancellationToken.None).Wait();
        }
      }

      if (settings.ExportKind == TzExportKind.New)
      {
        // Counts the connected client's MandaLink rows. A row is inserted only when none exists
        // and a modify date was given.
        this.dbm.Table = TzTable.MandaLink;
        this.dbm.Criteria.Add(TzMandaLinkFilter.ClientID, TzSQLOperator.Equal, this.TZ_CI.ClientID, true);
        int itemCount = 0;
        err = this.dbm.dbCount(out itemCount);
        if (err != TzCommandError.Ok)
          return err;

        if (itemCount == 0 && this.mandalinkModifyDate != DateTime.MinValue)
        {
          this.dbm.Table = TzTable.MandaLink;
          this.dbm.DataRow[TzMandaLinkFilter.ClientID].Value = this.TZ_CI.ClientID;
          this.dbm.DataRow[TzMandaLinkFilter.DocDate].Value = this.mandalinkDocDate;
          this.dbm.DataRow[TzMandaLinkFilter.ModifyDate].Value = this.mandalinkModifyDate;
          err = this.dbm.dbInsert();
          if (err != TzCommandError.Ok)
            return err;
        }
      }

      if (this.withValidation)
      {
        // A Relative export is validated against the connected fiscal year and VAT period; other
        // kinds pass -1 for both.
        TzValidationExporter validationExporter = new TzValidationExporter(this.TZ_CI, this.TZ_CI.ClientGUID, settings.ExportKind == TzExportKind.Relative ? this.TZ_CI.FiscalYearID : -1, settings.ExportKind == TzExportKind.Relative ? this.TZ_CI.VatPeriodID : -1);
        TzFilter tmpFilter = TzFilter.EmptyFilter;
        // For a Transaction export, tables that the excluded Debtor, Transaction or Invoice data
        // depend on are added to tmpFilter, so the validation exporter can use them.
        if (this.exportKind == TzExportKind.Transaction)
        {
          if (!this.exportFilter.Contains(TzTable.Debtor))
          {
            tmpFilter |= TzFilter.EmptyFilter | TzTable.Account | TzTable.COA | TzTable.IsDefault /*defaults for credMemo and payWithDisc*/
                                              | TzTable.PayMethod | TzTable.Party;
          }
          if (!this.exportFilter.Contains(TzTable.Transaction))
          {
            tmpFilter |= TzFilter.EmptyFilter | TzTable.Assignment | TzTable.BankAccount | TzTable.Booking
                                              | TzTable.CashBook | TzTable.CostCenter | TzTable.CostCenterMethod
                                              | TzTable.Document | TzTable.ESRDetail | TzTable.InvoiceBalanceFrn
                                              | TzTable.PartyProduct | TzTable.PayMethod | TzTable.PaymentOrder
                                              | TzTable.ReminderDetail | TzTable.ReminderFee | TzTable.Reminder
                                              | TzTable.Transaction;
          }
          if (!this.exportFilter.Contains(TzTable.Invoice))
          {
            tmpFilter |= TzFilter.EmptyFilter | TzTable.Invoice;
          }
        }

        err = validationExporter.Export(settings.TableFilter, ds, tmpFilter);
        if (err != TzCommandError.Ok)
          return err;

        // to remove fakes from dataset
        foreach (TzTable curTableEnum in tmpFilter)
        {
          // Those helper tables are removed from ds after validation, so they do not appear in the
          // export.
          TzTableInfo curTableInfo = TzTableProvider.Instance[curTableEnum];
          if (ds.Tables.Contains(curTableInfo.TableName))
            ds.Tables.Remove(curTableInfo.TableName);
        }
      }

      // Runs after every other table has been added, so each userFID in the output is seen before
      // the user tables are pruned.
      RemoveNotLinkedUserData(ds, this.clientID, this.userID);

      // добавляем таблицу Info только файлам экспорта
      if (this.exportKind == TzExportKind.All)
      {
        // One row holding the product, file and assembly versions and the setup kind, added only
        // for a full export.
        DataTable infoTable = new DataTable("Info");
        infoTable.Columns.Add("productVersion", typeof(string));
        infoTable.Columns.Add("fileVersion", typeof(string));
        infoTable.Columns.Add("assemblyVersion", typeof(string));
        infoTable.Columns.Add("setupKind", typeof(string));
        DataRow infoRow = infoTable.NewRow();
        infoRow["productVersion"] = TzTypesSettings.ProductVersion;
        infoRow["fileVersion"] = TzUtils.GetFileVersion();
        infoRow["assemblyVersion"] = TzUtils.GetAssemblyVersion();
        infoRow["setupKind"] = TzTypesSettings.SetupKind;
        infoTable.Rows.Add(infoRow);
        ds.Tables.Add(infoTable);

      }

      // For a migration, an empty Migration table marks DS_OUT, which is the same DataSet as ds.
      if (this.isClientMigration)
        DS_OUT.Tables.Add("Migration");

      return err;
    }

    /// <summary>
    /// Uses the connected client's IDs unless defaultClientGUID is set. In that case the ID comes
    /// from the client cache and the database is switched, and a failed switch throws.
    /// </summary>
    internal void Reset()
    {
      if (this.defaultClientGUID == Guid.Empty)
      {
        //--- get information about the connected client
        this.clientID = this.TZ_CI.ClientID;
        this.clientGUID = this.TZ_CI.ClientGUID;
        this.fiscalYearID = this.TZ_CI.FiscalYearID;
        this.vatPeriodID = this.TZ_CI.VatPeriodID;
        this.reportLanguageID = this.TZ_CI.RepLanguageID;
      }
      else
      {
        this.clientGUID = this.defaultClientGUID;
        this.clientID = this.TZ_CI.sqlHelper.ClientCache.FindClient(this.clientGUID).ID;
        var err = this.TZ_CI.sqlHelper.SetClientDB(this.clientGUID);
        if (err != TzCommandError.Ok)
          throw new Exception("TzDataManager.Reset err: " + err.ToString());
      }

      this.ResetGlobalParams();
    }

    /// <summary>
    /// Clears ds_out and takes a new dbm with license checks off, so queries from earlier calls
    /// leave nothing behind.
    /// </summary>
    private void ResetGlobalParams()
    {
      this.ds_out = null;

      this.sar = this.TZ_CI.SAR;
      this.userID = this.TZ_CI.UserID;

      this.dbm = new TzDBManager(TZ_CI, false);
      this.dbm.CheckLicense = false;
      this.dbm.AutoResetCheckLicense = false;
    }

    /// <summary>
    /// Wraps the row in a one-table DataSet, imports just that table kind, and then refreshes the
    /// row from the first row of the manager's LastData, which must hold at least one row.
    /// </summary>
    internal TzCommandError ImportLocalRow(TzDataRow row)
    {
      TzCommandError err = TzCommandError.Ok;

      DataSet localDS = new DataSet();
      localDS.Tables.Add(row.ExportToDataTable());

      err = this.Import(TzImportKind.All, TzFilter.EmptyFilter | row.TableEnum, localDS);
      if (err != TzCommandError.Ok)
        return err;

      TzTableManager curManager = (TzTableManager)this.GetManager((TzTable)row.TableEnum);
      DataTable lastData = null;

      err = curManager.LastData(ref lastData);
      if (err != TzCommandError.Ok) return err;

      row.Import(lastData.Rows[0], false);

      return err;
    }

    /// <summary>
    /// Reads the client's fiscal years in begin-date order. With years A first and B last,
    /// dateBegin is A's begin date and dateEnd is the day after B's end date; the doc dates follow
    /// the same pattern. isFirstFY compares against fiscalYearID, while FYBegin and FYEnd come from
    /// the row matching TZ_CI.FiscalYearID.
    /// </summary>
    internal TzCommandError GetFYDates()
    {
      TzCommandError err = TzCommandError.Ok;
      this.dbm.Table = TzTable.FiscalYear;
      this.dbm.SelFlt = this.dbm.SelFlt.All;
      this.dbm.Criteria.Add(TzFiscalYearFilter.ClientID, TzSQLOperator.Equal, this.clientID, true);
      this.dbm.Order.Add(TzFiscalYearFilter.BegDate);
      TzDataTable fyDataTable = null;
      err = this.dbm.dbSelect(out fyDataTable);
      if (err != TzCommandError.Ok)
        return err;
      int fyCount = fyDataTable.Rows.Count;
      if (fyCount > 0)
      {
        this.isFirstFY = fyDataTable.Rows[0].ID == this.fiscalYearID;
        this.dateBegin = fyDataTable.Rows[0][TzFiscalYearFilter.BegDate].DateValue;
        this.dateEnd = fyDataTable.Rows[fyCount - 1][TzFiscalYearFilter.EndDate].DateValue.AddDays(1);
        this.docDateBegin = fyDataTable.Rows[0][TzFiscalYearFilter.DocBegDate].DateValue;
        this.docDateEnd = fyDataTable.Rows[fyCount - 1][TzFiscalYearFilter.DocEndDate].DateValue.AddDays(1);
        foreach (TzDataRow fyRow in fyDataTable.Rows)
        {
          if (fyRow.ID == this.TZ_CI.FiscalYearID)
          {
            this.FYBegin = fyRow[TzFiscalYearFilter.BegDate].DateValue;
            this.FYEnd = fyRow[TzFiscalYearFilter.EndDate].DateValue;
            break;
          }
        }
      }

      return err;
    }

    /// <summary>
    /// Searches the map, and the database only when local or verifying. ID_New is left unchanged
    /// when nothing is found.
    /// </summary>
    internal bool FindID(TzTable tableEnum, Guid ID, ref Guid ID_New)
    {
      object objNewID = null;
      bool res;

      res = this.FindIDCore(tableEnum, ID, ref objNewID, false);

      if (res)
        ID_New = (Guid)objNewID;

      return res;
    }

    internal bool FindID(TzTable tableEnum, int ID, ref int ID_New)
    {
      object objNewID = null;
      bool res;

      res = this.FindIDCore(tableEnum, ID, ref objNewID, false);

      if (res)
        ID_New = (int)objNewID;

      return res;
    }

    /// <summary>
    /// Passes withDB_IDs on, so a database lookup can also happen on the server.
    /// </summary>
    internal bool FindID(TzTable tableEnum, int ID, ref int ID_New, bool withDB_IDs)
    {
      object objNewID = null;
      bool res;

      res = this.FindIDCore(tableEnum, ID, ref objNewID, withDB_IDs);

      if (res)
        ID_New = (int)objNewID;

      return res;
    }

    internal TzCommandError FindData(ref TzDataTable dt, TzTable tableEnum, Enum enumClientFID, TzCriteria criteria, TzOrder order = null)
    {
      DataTable value = null;
      TzCommandError err = FindData(ref value, tableEnum, enumClientFID, criteria, order);
      if (err != TzCommandError.Ok) return err;
      dt = new TzDataTable(value);
      return err;
    }

    /// <summary>
    /// Runs a select of all columns. The criteria object passed in becomes dbm.Criteria and gets
    /// the client condition appended, so the caller's instance is changed. Validation adds the
    /// table's FilterValidation foreign fields, and frnFilter is added on top.
    /// </summary>
    internal TzCommandError FindData(ref DataTable dt, TzTable tableEnum, Enum enumClientFID, TzCriteria criteria, TzOrder order = null, Dictionary<TzFieldParam, object> dbmParams = null, TzFilter frnFilter = null, bool setPrimaryKey = false)
    {
      TzCommandError err = TzCommandError.Ok;
      dbm.Table = tableEnum;
      dbm.SelFlt = dbm.SelFlt.All;
      if (this.withValidation)
      {
        TzTableInfo tableInfo = TzTableProvider.Instance[tableEnum];
        dbm.FrnFlt = dbm.FrnFlt.Empty | tableInfo.FilterValidation;
      }
      if (frnFilter != null)
        dbm.FrnFlt |= frnFilter;
      dbm.Criteria = criteria;

      if (enumClientFID != null)
        dbm.Criteria.Add(enumClientFID, TzSQLOperator.Equal, this.clientID, true);

      if (dbmParams != null)
      {
        foreach (TzFieldParam fp in dbmParams.Keys)
          dbm.SetParam(fp, dbmParams[fp]);
      }

      dbm.Order = order;
      err = dbm.dbSelect(out dt);
      // A failure to set the primary key is only logged, and the select result is still returned
      // as Ok.
      if (err == TzCommandError.Ok & setPrimaryKey)
      {
        try
        {
          dt.PrimaryKey = new DataColumn[] { dt.Columns[TzTableProvider.Instance[tableEnum].IDColumnName] };
        }
        catch (Exception ex)
        {
          TzServer.LogException("TzDataManager.FindData", ex, false);
        }
      }

      return err;
    }
    /// <summary>
    /// Translates an old ID through the manager's IDs map and looks the row up by its new primary
    /// key. Returns null when there is no mapping.
    /// </summary>
    internal TzDataRow FindRow(TzTable tableEnum, int oldID)
    {
      TzTableManager mng = (TzTableManager)this.GetManager(tableEnum);
      if (mng != null && mng.IDs.ContainsKey(oldID))
      {
        int newiD = (int)mng.IDs[oldID];
        return this.FindRow(tableEnum, mng.PKeyEnum, newiD);
      }

      return null;
    }

    /// <summary>
    /// Checks the cache first: a Guid value is quoted in the Select filter, and any other value is
    /// inserted as its text. Exactly one match is returned. Otherwise the database is queried,
    /// limited to this client when asked and possible, and the first row found is copied into the
    /// cache with ImportRow and returned.
    /// </summary>
    internal TzDataRow FindRow(TzTable tableEnum, Enum findFID, object value, bool withClientFID = true)
    {
      TzTableInfo curTableTableInfo = TzTableProvider.Instance[tableEnum];
      DataTable curTable = this.ds_CashRows.Tables[curTableTableInfo.TableName];
      if (curTable != null && curTable.Rows.Count > 0)
      {
        TzDataColumn keyColumn = TzTableProvider.Instance[tableEnum][findFID];
        string filter = string.Empty;
        if (keyColumn.FieldType == TzFieldType.Guid)
          filter = keyColumn.Name + " = '" + ((Guid)value).ToString() + "'";
        else
          filter = keyColumn.Name + " = " + value;

        DataRow[] rows = curTable.Select(filter, "", DataViewRowState.CurrentRows);
        if (rows != null && rows.Length == 1)
          return new TzDataRow(rows[0]);
      }

      //---
      Enum clientFID = null;
      TzDataColumn tzDC_client = curTableTableInfo["clientFID"];
      if (tzDC_client != null && withClientFID)
        clientFID = tzDC_client.Enum;

      DataTable dt = null;
      this.FindData(ref dt, tableEnum, clientFID, new TzCriteria(findFID, TzSQLOperator.Equal, value), null);
      if (dt != null && dt.Rows.Count != 0)
      {
        DataRow rowAdd = dt.Rows[0];
        curTable.ImportRow(rowAdd);
        return new TzDataRow(rowAdd);
      }

      return null;
    }

    /// <summary>
    /// Counts matching rows, restricted to this client when the table has a clientFID. The count's
    /// error code is not checked; the result is only whether itemCount is above 0.
    /// </summary>
    internal bool ExistRow(TzTable tableEnum, Enum findFID, object value)
    {
      TzDataColumn clientFID = TzTableProvider.Instance[tableEnum]["clientFID"];

      this.dbm.Table = tableEnum;
      this.dbm.Criteria = new TzCriteria(findFID, TzSQLOperator.Equal, value);
      if (clientFID != null)
        this.dbm.Criteria.Add(clientFID.Enum, TzSQLOperator.Equal, this.clientID, true);

      int itemCount = 0;
      this.dbm.dbCount(out itemCount);

      return (itemCount > 0);
    }

    /// <summary>
    /// Records the entry only while a savepoint is open, and always under the innermost one.
    /// </summary>
    internal void AddPointData(TzTableManager manager, object ID)
    {
      int curPoint = this.points.Count;
      if (curPoint > 0)
      {
        string curPointName = this.points[curPoint - 1];
        ((List<PointData>)this.pointListHash[curPointName]).Add(new PointData(manager, ID));
      }
    }

    /// <summary>
    /// Reusing a name clears its earlier entries. The name is pushed as innermost, and a database
    /// savepoint of the same name is set on the connection's open transaction.
    /// </summary>
    internal void SavePoint(string pointName)
    {
      if (!this.pointListHash.ContainsKey(pointName))
        this.pointListHash.Add(pointName, new List<PointData>());
      this.points.Add(pointName);
      ((List<PointData>)this.pointListHash[pointName]).Clear();

      ((DbTransaction)this.TZ_CI.DBInfo.ObbenixSQLConnection.SqlTransaction).Save(pointName);
    }

    /// <summary>
    /// Removes each tracked ID from its manager's map, so the in-memory ID maps match the database
    /// after the rollback to the savepoint.
    /// </summary>
    internal void RollbackPoint(string pointName)
    {
      this.points.Remove(pointName);
      List<PointData> pointList = (List<PointData>)this.pointListHash[pointName];
      foreach (PointData curPoint in pointList)
        curPoint.manager.IDs.Remove(curPoint.ID);
      pointList.Clear();

      ((DbTransaction)this.TZ_CI.DBInfo.ObbenixSQLConnection.SqlTransaction).Rollback(pointName);
    }

    internal void CommitPoint(string pointName)
    {
      // Commit drops the name and hands its tracked IDs to the enclosing savepoint, if any, so an
      // outer rollback still removes them; the database savepoint is left as is.
      this.points.Remove(pointName);
      List<PointData> pointList = (List<PointData>)this.pointListHash[pointName];
      int curPoint = this.points.Count;
      // With points A then B, committing B appends B's entries to A's list.
      if (curPoint > 0)
        ((List<PointData>)this.pointListHash[this.points[curPoint - 1]]).AddRange(pointList);
      pointList.Clear();
    }

    /// <summary>
    /// Only on the server with reporting on: calls the current manager's ProgressManager once more
    /// than its period in milliseconds has passed since its time.
    /// </summary>
    internal void ProgressManager()
    {
      if (!this.IsLocal && this.withReporting)
      {
        lock (syncObject)
        {
          if (currManager != null)
          {
            if ((DateTime.Now.Subtract(currManager.time).TotalMilliseconds > currManager.period))
              currManager.ProgressManager();
          }
        }
      }
    }
  }
}

/*
 * Rebuilds the client's view of the accounting clients after a login or relogin and keeps the
 * per-client lists and lookup caches that the properties expose. OnLogined and OnRelogined call
 * OnLoadGlobalClients, which runs OnLoadGlobalClientsProcessing. That method empties the caches,
 * imports clients with their fiscal years and VAT periods, picks the current client, fills number
 * ranges and report languages, then resets balances and raises GlobalDataRefreshed. OnSystemQuery
 * handles server-pushed commands: a client change, a password check answered with a response
 * query, and a settings edit that can clear cached balances or VAT periods. FillVatCodes groups
 * loaded VAT codes by fiscal-year start date.
 */
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using DradaVel;
using DradaVel.DataCache;
using DradaVel.DataCache.ObbenixCache;
using DradaVel.SAPI.Internal;
using IxtaVik;
using IxtaVik.Integration;
using IxtaVik.Shared.Types.ClientCommands;
using static DradaVel.DataCache.ObbenixCache.CostCenterBalanceVAT;
using static IxtaVik.TzCostCenterFrnFilter;
using VAT = DradaVel.VAT;
using static DradaVel.DataCache.ObbenixCache.VATBalance;
using static DradaVel.ObbenixProvider;
using BalanceKey = DradaVel.DataCache.ObbenixCache.BalanceKey;

namespace PelvaTor;


[Guid("23C18C2F-F346-4491-AD8E-E77731ABB409")]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(false)]
public partial class TzClientManager : TzBaseClientManager, IClientQueryManager
{
    /// <summary>
    /// Returns this same instance, typed as its base manager.
    /// </summary>
    public TzBaseClientManager? BaseManager => this;
    public DataRowList<RepLanguage> RepLanguages => repLanguageList;
    public DataRowList<DradaVel.Client> Clients => clientList;
    public DataRowList<Account> Accounts
    {
        get
        {
            // Each read builds a new list and fills it through GetAccounts, so changes made to the
            // returned list are not kept by the manager.
            DataRowList<Account> accountList = new();
            GetAccounts(accountList, -1, false);
            return accountList;
        }
    }
    public DataRowList<CostCenter> CostCenters
    {
        get
        {
            // The lock covers only the read of the reference; the caller gets the shared cache
            // itself, and enumerating or changing it afterwards happens outside this lock.
            lock (costCenterCache)
                return costCenterCache;
        }
    }
    public DataRowList<Currency> Currencies
    {
        get
        {
            lock (currencyCache)
                return currencyCache;
        }
    }
    public DataRowList<Country> Countries => countryList;
    public DataRowList<Interest> Interests => interestList;
    public DataRowList<Partner> Partners => partnerList;
    public DataRowList<Depreciation> Depreciations => depreciationList;
    public DataRowList<Language> Languages => languageList;
    public DataRowList<Bank> Banks => bankList;
    public DataRowList<Budget> Budgets => budgetList;
    public DataRowList<BankAccount> BankAccounts => bankAccountList;

    public DataRowList<NumRange> NumRanges
    {
        get
        {
            lock (numRangeCache)
                return numRangeCache;
        }
    }

    public DataRowList<PayTerm> PayTerms => payTermList;

    public DataRowList<PayType> PayTypes => payTypeList;
    public DataRowList<VAT> VATCodes
    {
        get
        {
            // Returns the codes for the start date of the current VAT period; the error from the
            // lookup is discarded.
            return GetVatCodesByDate(VatPeriod.DateFrom, out TzCommandError _);
        }
    }
    public DataRowList<Party> Parties => partyList;
    public DataRowList<Transaction> Transactions => transactionList;
    public DataRowList<Invoice> Invoices => invoiceList;
    public DataRowList<Payment> ManualPayments => manualPaymentList;
    public DataRowList<COA> COAs => coaList;

    public DataRowList<AccountArea> AccountAreas => accAreaList;
    public DataRowList<Report> Reports => reportList;
    public DataRowList<ReportJob> ReportJobs => reportJobList;

    public DataRowList<UserAccount> UserAccounts
    {
        get
        {
            lock (userList)
                return userList;
        }
    }

    public DataRowList<UserGroup> UserGroups
    {
        get
        {
            lock (userGroupList)
                return userGroupList;
        }
    }

    public DataRowList<FrTree> FrTrees => frTreeList;
    public Defaults Defaults => defaults;


    public Client Client => client;
    public UserAccount UserAccount => userAccount;

    public bool AutoResetBalanceCache
    {
        get => autoResetBalanceCache;
        set => autoResetBalanceCache = value;
    }

    public RepLanguage RepLanguage => repLanguage;
    public Func<InteractiveRequest, CancellationToken, Task<byte[]>>? AquireTokenInteractivelyFunc { get; set; }

    /// <summary>
    /// When the current client has no fiscal year or VAT period, a new empty object is returned and
    /// not stored, so each such read yields a different instance.
    /// </summary>
    public FiscalYear FiscalYear => client.FiscalYear ?? new FiscalYear();
    public VATPeriod VatPeriod => client.VATPeriod ?? new VATPeriod();

    private readonly ParamManager pm = new();
    private readonly UserAccount userAccount = new();
    private readonly DataRowList<RepLanguage> repLanguageList = new();
    private readonly DataRowList<DradaVel.Client> clientList = new();
    private readonly DataRowList<CostCenter> costCenterCache = new();
    private readonly DataRowList<Currency> currencyCache = new();
    private readonly DataRowList<Country> countryList = new();
    private readonly DataRowList<Interest> interestList = new();
    private readonly DataRowList<Partner> partnerList = new();
    private readonly DataRowList<Depreciation> depreciationList = new();
    private readonly DataRowList<Language> languageList = new();
    private readonly DataRowList<Bank> bankList = new();
    private readonly DataRowList<BankAccount> bankAccountList = new();
    private readonly DataRowList<Budget> budgetList = new();
    private readonly DataRowList<NumRange> numRangeCache = new();
    private readonly DataRowList<PayType> payTypeList = new();
    private readonly DataRowList<PayTerm> payTermList = new();
    private readonly DataRowList<Party> partyList = new();
    private readonly DataRowList<Transaction> transactionList = new();
    private readonly DataRowList<Invoice> invoiceList = new();
    private readonly DataRowList<Payment> manualPaymentList = new();
    private readonly DataRowList<COA> coaList = new();
    private readonly DataRowList<AccountArea> accAreaList = new();
    private readonly DataRowList<Report> reportList = new();
    private readonly DataRowList<ReportJob> reportJobList = new();
    private readonly DataRowList<UserAccount> userList = new();
    private readonly DataRowList<UserGroup> userGroupList = new();
    private readonly DataRowList<FrTree> frTreeList = new();

    /// <summary>
    /// Set to null by ClearListAndHash and by a settings edit whose clearVat flag is set.
    /// </summary>
    private VatPeriodsCollection? allVatPeriodsCollection;
    private readonly object vatPeriodSyncRoot = new();


    private readonly ICache accCache = new Cache();
    private readonly ICache ccAmountCache = new Cache();
    /// <summary>
    /// ClearListAndHash resets the entries of this cache that belong to the current client's ID.
    /// </summary>
    private readonly ICache ctvCache = new Cache();
    private readonly ICache frCache = new Cache();
    private readonly ICache frDataCache = new Cache();

    /// <summary>
    /// Lookups by code ignore case, so codes differing only in letter case map to the same entry;
    /// they are emptied together with the lists in ClearListAndHash.
    /// </summary>
    private readonly Dictionary<string, Country> hashCountries = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, Interest> hashInterests = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, Partner> hashPartners = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, Depreciation> hashDepreciation = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, Language> hashLanguages = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, Bank> hashBanks = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, BankAccount> hashBankAccounts = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, PayType> hashPayTypes = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, PayTerm> hashPayTerms = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, UserAccount> hashUsers = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<int, COA> dictCOAs = new();
    private readonly Dictionary<int, AccountArea> dictAccAreas = new();

    private readonly Defaults defaults = new();
    private bool autoResetBalanceCache;
    private bool defLoadCOAPlainBalance;
    private bool defLoadCOAMonthsBalance;

    /// <summary>
    /// Mirror balances load by default, while plain and monthly balances do not.
    /// </summary>
    private bool defLoadCOAMirrorsBalance = true;

    public bool DefLoadCOAPlainBalance
    {
        get => defLoadCOAPlainBalance;
        set => defLoadCOAPlainBalance = value;
    }

    public bool DefLoadCOAMirrorsBalance
    {
        get => defLoadCOAMirrorsBalance;
        set => defLoadCOAMirrorsBalance = value;
    }

    public bool DefLoadCOAMonthsBalance
    {
        get => defLoadCOAMonthsBalance;
        set => defLoadCOAMonthsBalance = value;
    }

    public string? ClientPassword { get; set; }
    public event ClientPasswordVerifyHandler? ClientPassVerify;
    public event Action<IClientQueryManager?>? GlobalDataRefreshed;

    /// <summary>
    /// dictIdClients is keyed by the ID a client has after loading, which is a virtual ID in GUID
    /// mode; dictGuidClients is filled only in that mode.
    /// </summary>
    private readonly Dictionary<int, DradaVel.Client> dictIdClients = new();
    private readonly Dictionary<Guid, DradaVel.Client> dictGuidClients = new();
    private BalanceKey? lastAccountKey;
    /// <summary>
    /// Restarts at 0 on every load, so the first client row gets virtual ID 1.
    /// </summary>
    private int lastVirtClientID;
    int IClientQueryManager.ClientID => Client.ID;
    Guid IClientQueryManager.ClientGUID => Client.GUID;
    /// <summary>
    /// Always null.
    /// </summary>
    public ISynchronizeInvoke? SyncInvoke => null;

    public bool AllowGlobalAutoRefresh { get; set; }
    /// <summary>
    /// Set when the server's Current table carries a currClientGUID column, which switches loading
    /// to GUID matching and virtual IDs.
    /// </summary>
    private bool _isVirtualID;


    public TzClientManager()
    {
    }

    public TzClientManager(bool autoInit, bool withGUI) : base(autoInit, withGUI)
    {
    }

    protected override void Init()
    {
        base.Init();
    }

    protected override bool Done()
    {
        return base.Done();
    }

    protected override void OnLogined(TzQuery query)
    {
        base.OnLogined(query);
        // Clients are reloaded only when the login succeeded; on failure the previous lists stay
        // as they were.
        if (query.Result == TzCommandError.NoError)
            OnLoadGlobalClients(query);
    }

    protected override void OnRelogined(TzQuery query)
    {
        base.OnRelogined(query);
        if (query.Result == TzCommandError.NoError)
            OnLoadGlobalClients(query);
    }

    protected override void OnLogouted2(TzQuery query)
    {
        base.OnLogouted2(query);
        // Clears the current client, the client list and the user account, but leaves the other
        // cached lists filled.
        Client.Reset();
        Clients.Clear();
        userAccount.Reset();
    }

    /// <summary>
    /// Answers a server password check by sending a response query. The server's error flag denies
    /// access whatever the handler says. With a handler, its result decides and its output password
    /// replaces ClientPassword. Without one, access is granted and the stored ClientPassword is
    /// sent.
    /// </summary>
    private void OnClientPassVerify(TzQuery query)
    {
        var error = TzCommandError.NoError;
        var data = query.DS.Tables["Data"];
        var client = Client.Name;
        var jParse = false;
        // The client name and error flag come from the Data table only when it has exactly one
        // row; otherwise the current client's name is used and the flag stays false.
        if (data is { Rows.Count: 1 })
        {
            client = (string)data.Rows[0]["client"];
            jParse = (bool)data.Rows[0]["error"];
            _ = (int)data.Rows[0]["timeout"];
        }

        // A null password becomes an empty string, so the passKey cell is never filled with null.
        ClientPassword ??= string.Empty;
        var password = ClientPassword;
        if (ClientPassVerify is not null)
            error = jParse ? TzCommandError.ClientDenied :
                    ClientPassVerify(client, out password) ? TzCommandError.NoError : TzCommandError.ClientDenied;
        else
        {
            if (jParse)
                error = TzCommandError.ClientDenied;
        }

        using var newQuery = new TzQuery(TzCommand.cmdClientPassVerify);
        newQuery.QueryType = TzQueryType.Response;
        newQuery.Result = error;
        // Only a granted response carries a Data table with the passKey; a denied one carries just
        // the result code.
        if (error == TzCommandError.NoError)
        {
            data = newQuery.DS.Tables.Add("Data");
            data.Columns.Add("passKey", typeof(string));
            var row = data.NewRow();
            row["passKey"] = password;
            data.Rows.Add(row);
        }

        SendQuery(newQuery);
    }

    private void ShowDeviceCodeRequest(TzQuery query)
    {
    }

    private void ShowDeviceCodeCompletedRequest(TzQuery query)
    {
    }


    private void InteractiveAuthRequest(TzQuery query)
    {
    }

    /// <summary>
    /// A settings edit returns before the base handler runs, so the base class never sees that
    /// command; every other command reaches base.OnSystemQuery after its case.
    /// </summary>
    protected override void OnSystemQuery(TzQuery query)
    {
        switch (query.Cmd)
        {
            case TzCommand.cmdClientChange:
                // A client change reloads the client list only when AllowGlobalAutoRefresh is set;
                // otherwise the notice is passed on unhandled.
                if (AllowGlobalAutoRefresh)
                    OnGlobalClientsUpdateNeeded(query);
                break;

            case TzCommand.cmdClientPassVerify:
                OnClientPassVerify(query);
                break;

            case TzCommand.cmdClientSettingsEdit:
                var dt = query.DS.Tables["Settings"];
                if (dt.Rows.Count > 0)
                {
                    // GetSafeValue falls back to false, so a missing clearBalance or clearVat
                    // column clears nothing.
                    if (DataRowHelper.GetSafeValue(dt.Rows[0], "clearBalance", false))
                        ResetBalancesCache();
                    if (DataRowHelper.GetSafeValue(dt.Rows[0], "clearVat", false))
                        allVatPeriodsCollection = null;
                }

                return;

            case TzCommand.cmdDeviceCodeRequest:
                ShowDeviceCodeRequest(query);
                break;

            case TzCommand.cmdDeviceCodeCompleted:
                ShowDeviceCodeCompletedRequest(query);
                break;

            case TzCommand.cmdInteractiveAuthRequest:
                InteractiveAuthRequest(query);
                break;
        }

        base.OnSystemQuery(query);
    }

    #region Global Clients Events

    protected virtual void OnLoadGlobalClients(TzQuery query)
    {
        OnLoadGlobalClientsProcessing(query);
    }

    protected virtual void OnGlobalClientsUpdateNeeded(TzQuery query)
    {
        LoadClients();
    }

    protected virtual void OnUserProfileChanged()
    {
    }

    /// <summary>
    /// Any exception is logged and not rethrown, so a failure part way leaves the lists as far as
    /// they had been filled when it occurred.
    /// </summary>
    protected virtual void OnLoadGlobalClientsProcessing(TzQuery query)
    {
        try
        {
            FillDefaultsFromUserFiscalYear(query.DS);
            // Runs while the client field still holds the previously current client, so
            // ClearListAndHash resets the ctvCache entries of that client's ID.
            ClearListAndHash();
            _isVirtualID = false;
            var clientFID = -1;
            var clientGUID = Guid.Empty;
            var fiscalYearFID = -1;
            var vatPeriodFID = -1;
            var repLanguageFID = -1;
            lastVirtClientID = 0;
            dictGuidClients.Clear();
            dictIdClients.Clear();
            clientList.Clear();
            repLanguageList.Clear();
            repLanguage.Reset();
            var dtUserAccount = query.DS.Tables["UserAccount"];
            var dtCurrent = query.DS.Tables["Current"];
            var dtClient = query.DS.Tables["Client"];
            var dtFiscalYear = query.DS.Tables["FiscalYear"];
            var dtVatPeriod = query.DS.Tables["VATPeriod"];
            var dtLanguages = query.DS.Tables["RepLanguage"];
            var dtNumRanges = query.DS.Tables["NumRange"];
            if (dtUserAccount is { Rows.Count: > 0 })
                userAccount.Import(dtUserAccount.Rows[0]);
            if (dtCurrent is { Rows.Count: > 0 })
            {
                // The client FID is read only if its column exists, and a GUID column turns on
                // virtual-ID mode; the fiscal-year, VAT-period and language FIDs are read without
                // a column check.
                if (dtCurrent.Columns.Contains("currClientFID"))
                    clientFID = (int)dtCurrent.Rows[0]["currClientFID"];
                if (dtCurrent.Columns.Contains("currClientGUID"))
                {
                    _isVirtualID = true;
                    clientGUID = (Guid)dtCurrent.Rows[0]["currClientGUID"];
                }

                fiscalYearFID = (int)dtCurrent.Rows[0]["currFiscalYearFID"];
                vatPeriodFID = (int)dtCurrent.Rows[0]["currVatPeriodFID"];
                repLanguageFID = (int)dtCurrent.Rows[0]["currRepLanguageFID"];
            }

            if (dtClient is not null)
            {
                foreach (DataRow row in dtClient.Rows)
                {
                    var c = new DradaVel.Client();
                    c.Import(row);
                    c.originalID = c.ID;
                    c.isCurrent = false;
                    // In GUID mode, server IDs are replaced by 1, 2, 3 in row order and originalID
                    // keeps the server value. For example, three client rows get IDs 1, 2 and 3,
                    // and each GUID maps to its client.
                    if (_isVirtualID)
                    {
                        c.ID = ++lastVirtClientID;
                        dictGuidClients[c.GUID] = c;
                    }

                    dictIdClients[c.ID] = c;
                    clientList.Add(c);
                }
            }

            if (dtFiscalYear is not null)
            {
                // Each fiscal year is attached by owner GUID in virtual mode, or by client FID
                // otherwise; an owner not in the dictionary makes the indexer throw, and the outer
                // catch logs it.
                foreach (DataRow row in dtFiscalYear?.Rows)
                {
                    var c = new FiscalYear();
                    c.Import(row);
                    if (_isVirtualID)
                        dictGuidClients[c[TzFiscalYearFrnFilter.currClientGUID].GuidValue].FiscalYears.Add(c);
                    else
                        dictIdClients[c[TzFiscalYearFilter.currClientFID].IntValue].FiscalYears.Add(c);
                }
            }

            if (dtVatPeriod is not null)
            {
                foreach (DataRow row in dtVatPeriod.Rows)
                {
                    var v = new VATPeriod();
                    v.Import(row);
                    var currClientGUID = v[TzVATPeriodFrnFilter.currClientGUID].GuidValue;
                    var currClientFID = v[TzVATPeriodFilter.currClientFID].IntValue;
                    // A VAT period with client FID -1 is assigned to the client named in this
                    // load's data and the value is written back into the row, so later lookups by
                    // currClientFID find an owner; without such a client the period is not attached.
                    if (currClientFID == -1)
                    {
                        // In GUID mode the written FID is the owner's virtual ID. For example, a
                        // period whose GUID belongs to the second loaded client gets FID 2.
                        currClientFID = _isVirtualID ? dictGuidClients[currClientGUID].ID : clientFID;
                        v[TzVATPeriodFilter.currClientFID].Value = currClientFID;
                    }

                    if (_isVirtualID)
                        dictGuidClients[currClientGUID].VatPeriods.Add(v);
                    else if (currClientFID != -1)
                        dictIdClients[currClientFID].VatPeriods.Add(v);
                }
            }

            // The current client is chosen by GUID first, then by FID, then, with UseDefaults on
            // and an appID other than the two named, by the first client without password
            // protection. With no GUID and FID -1 under those conditions, the first unprotected
            // client becomes current.
            DradaVel.Client? newClient = null;
            if (clientGUID != Guid.Empty)
                newClient = clientList.FirstOrDefault(c => c.GUID == clientGUID);
            else if (clientFID != -1)
                newClient = clientList.FirstOrDefault(c => c.ID == clientFID);
            else if (newClient is null && UseDefaults is true && appID != "obbenix-rest-api" && appID != "obbenix-web")
                newClient = clientList.FirstOrDefault(c => c.IsPasswordProtected is false);
            if (newClient is null)
            {
                // With no match, the existing client object is reset in place rather than
                // replaced.
                client.Reset();
            }
            else
            {
                // The field now refers to the entry inside clientList, so changes made through
                // Client also show in the list.
                client = newClient;
                client.isCurrent = true;
                // The saved fiscal year is kept only if it belongs to the chosen client; otherwise
                // it becomes -1. For example, FID 7 against years {5, 6} is stored as -1. The VAT
                // period below follows the same rule.
                if (newClient.FiscalYears.Select(f => f.ID).ToHashSet().Contains(fiscalYearFID))
                    newClient[TzClientFrnFilter.currFiscalYearFID].Value = fiscalYearFID;
                else
                    newClient[TzClientFrnFilter.currFiscalYearFID].Value = -1;

                if (newClient.VatPeriods.Select(v => v.ID).ToHashSet().Contains(vatPeriodFID))
                    newClient[TzClientFrnFilter.currVATPeriodFID].Value = vatPeriodFID;
                else
                    newClient[TzClientFrnFilter.currVATPeriodFID].Value = -1;
            }

            if (dtNumRanges is { Rows.Count: > 0 })
            {
                foreach (DataRow row in dtNumRanges.Rows)
                {
                    var nr = new NumRange();
                    nr.Import(row);
                    // Rows go into numRangeCache through the property, whose lock is released
                    // before Add runs; ClearListAndHash emptied the cache earlier in this load.
                    NumRanges.Add(nr);
                }
            }

            if (dtLanguages is { Rows.Count: > 0 })
            {
                foreach (DataRow row in dtLanguages.Rows)
                {
                    var rl = new RepLanguage();
                    rl.Import(row);
                    RepLanguages.Add(rl);
                    // repLanguage was reset at the start of the load, so if no row matches the
                    // saved FID it stays reset.
                    if (rl.ID == repLanguageFID)
                        repLanguage.Import(rl);
                }
            }

            // Balances are reset and subscribers notified only after every table has been
            // imported.
            ResetBalancesCache();
            OnGlobalDataRefreshed();
        }
        catch (Exception ex)
        {
            OnLogException("TzClientManager.OnLoadGlobalClientsProcessing", ex);
        }
    }

    /// <summary>
    /// A subscriber's exception is logged and not passed back to the caller of this method.
    /// </summary>
    protected void OnGlobalDataRefreshed()
    {
        try
        {
            GlobalDataRefreshed?.Invoke(this);
        }
        catch (Exception e)
        {
            OnLogException("TzClientManager.OnGlobalDataRefreshed", e);
        }
    }

    #endregion

    /// <summary>
    /// Reads all VAT codes and groups them by their fiscal-year start date, one period per distinct
    /// date. For example, three codes with two distinct start dates produce two periods. On a load
    /// error the out collection is empty but not null, and the error is returned.
    /// </summary>
    private TzCommandError FillVatCodes(out VatPeriodsCollection? collection)
    {
        collection = new VatPeriodsCollection();
        var result = LoadVATCodesCore(out var vatCodes);
        if (result != TzCommandError.NoError)
            return result;

        var dict = new Dictionary<DateTime, List<VAT>>();
        foreach (var vat in vatCodes)
        {
            var key = vat[TzVATFrnFilter.fiscalYearFromDate].DateValue;
            if (!dict.TryGetValue(key, out var list))
            {
                list = new List<VAT>();
                dict[key] = list;
            }

            list.Add(vat);
        }

        foreach (var kvp in dict)
        {
            collection.AddPeriod(kvp.Key, kvp.Value);
        }

        return result;
    }

    /// <summary>
    /// Empties the cached lists and code lookups and the current client's ctvCache entries;
    /// clientList and repLanguageList are cleared by the load itself, while the report, report-job
    /// and FR-tree lists are not cleared here.
    /// </summary>
    private void ClearListAndHash()
    {
        allVatPeriodsCollection = null;
        costCenterCache.Clear();
        currencyCache.Clear();
        countryList.Clear();
        partnerList.Clear();
        interestList.Clear();
        depreciationList.Clear();
        languageList.Clear();
        bankList.Clear();
        budgetList.Clear();
        bankAccountList.Clear();
        numRangeCache.Clear();
        payTypeList.Clear();
        payTermList.Clear();
        partyList.Clear();
        transactionList.Clear();
        invoiceList.Clear();
        manualPaymentList.Clear();
        coaList.Clear();
        accAreaList.Clear();
        userList.Clear();
        userGroupList.Clear();
        hashCountries.Clear();
        hashInterests.Clear();
        hashDepreciation.Clear();
        hashPartners.Clear();
        hashLanguages.Clear();
        hashBanks.Clear();
        hashBankAccounts.Clear();
        hashPayTypes.Clear();
        hashPayTerms.Clear();
        hashUsers.Clear();
        dictCOAs.Clear();
        dictAccAreas.Clear();
        IKey cidKey = new ClientKey(client.ID);
        ctvCache.ResetCache(new[] { cidKey });
    }
}

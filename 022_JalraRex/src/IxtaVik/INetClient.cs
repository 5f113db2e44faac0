/*
 * Describes one connected client session as the server sees it. It inherits the query,
 * database-info and instance-query contracts. It adds identities for the session, user, client,
 * fiscal year and VAT period, along with login, liveness and processing flags. It also exposes the
 * current and previous command and paired input and output data sets. Separate members create,
 * prepare and send a TzQuery, and others append errors or messages to the answer.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

namespace IxtaVik;

/// <summary>
/// Combines four query and info contracts with IDisposable, so one object acts as both the session
/// and its database access point.
/// </summary>
public interface INetClient : IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDisposable
{
    IServer Server { get; }

    string IDString { get; }

    DataSet ds_in { get; }
    DataSet ds_out { get; }

    Guid ID { get; }
    Guid PID { get; set; }
    int UserID { get; }
    int ClientID { get; }
    Guid ClientGUID { get; }
    int FiscalYearID { get; }
    int VatPeriodID { get; }
    bool AllowKick { get; set; }
    bool AllowMultipleConnections { get; }
    bool IsAutoSetContraAccount { get; set; }
    bool IsInternal { get; }
    bool IsLogined { get; set; }
    bool IsLoginedFromAPI { get; }
    bool IsProcessing { get; }
    bool IsSysLogin { get; }
    bool IsChild { get; }
    bool IsAlive { get; }
    DateTime LoginTime { get; }

    TzCommand Cmd { get; }
    TzCommand PrevCmd { get; }

    SaR SAR { get; }
    string AppID { get; }

    string NetInfo { get; }
    string UserName { get; }
    string ClientName { get; }
    void DropUser(string message = null, bool force = false);
    INetClient Parent { get; }
    string CertThumbprint { get; }
    TzCommandError AddErrorMessage(string msg, string description = null, DataSet ds = null);
    /// <summary>Adds a message of the given kind to the answer (its "Message" table).</summary>
    void AddMessage(string caption, string msg, TzMessageResultType type);
    bool Access(TzAccessMethod method);
    bool Access(TzAccessArea area, TzAccessMethod method);
    void Abort();
    /// <summary>
    /// Overload that targets one query, next to the parameterless Abort.
    /// </summary>
    void Abort(TzQuery query);
    void Start();
    void Close();

    TzQuery CreateQuery(TzCommand cmd = TzCommand.cmdUnknown);
    void PrepareQuery(TzQuery query);

    bool SendQuery(TzQuery query);
    bool SendMessage(string message, TzCommandError err = TzCommandError.NoError);

    /// <summary>
    /// Generic over the request and result types. The optional handler receives the typed result,
    /// while the returned task yields only a TzCommandError. The timeout defaults to 0 and the
    /// token defaults to none.
    /// </summary>
    Task<TzCommandError> SendClientRequest<TRequest, TResult>(
       TzCommand command,
       TRequest request,
       int timeout = 0,
       Action<TResult> resultHandler = null,
       CancellationToken cancellationToken = default);

    bool SendSar();
    void SendGlobalClients(INetClient TZ_CI);
}

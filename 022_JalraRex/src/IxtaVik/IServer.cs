/*
 * Declares two contracts: a minimal view of a SQL connection with its transaction, and the server
 * that hosts client sessions. The server keeps INetClient sessions that can be looked up by GUID,
 * login or user, and registered or removed through AddLoginUser and RemoveLoginUser. Starting is
 * asynchronous, with a separate cancel path and an optional REST API. Messages or queries can go
 * to all clients, system clients or other groups. Lifecycle, connection and command progress are
 * reported through events rather than return values.
 */
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace IxtaVik;

/// <summary>
/// Exposes the transaction alongside the connection, so callers can enlist commands in it;
/// SqlClient requires this when a transaction is open.
/// </summary>
public interface IObbenixSqlConnection
{
    string DBID { get; }

    SqlConnection SqlConnection { get; }
    SqlTransaction SqlTransaction { get; }
}

public interface IServer
{
    IPAddress ListenAddress { get; }
    ushort? ServerPort { get; set; }

    ushort? RestApiPort { get; }
    IServerSettings Settings { get; }

    bool IsRunning { get; }
    bool IsInitServer { get; }
    bool IsRestStarted { get; }
    bool IsLoopbackAddress { get; }
    Task StartingTask { get; }

    bool CheckIsLogined(string login);

    INetClient GetNetClient(Guid clientGUID);
    List<INetClient> GetAllClients();
    List<INetClient> GetLoginedClients(Func<INetClient, bool> filter = null);
    List<INetClient> GetSysClients(bool withChilds = false);
    List<INetClient> FindAllClientsByUserID(string login);
    List<INetClient> FindClientsByClientGUID(Guid clientGUID);
    List<INetClient> FindClientsByUserID(string login);

    /// <summary>
    /// Reports the outcome as a TzCommandError. The two flags carry the drop-user and
    /// multiple-connection choices into registration.
    /// </summary>
    TzCommandError AddLoginUser(bool isDropUser, bool checkMultipleConnections, INetClient netClient);
    TzCommandError RemoveLoginUser(INetClient netClient);

    /// <summary>
    /// Both arguments are optional, and the nullable GUID lets a caller omit the session id.
    /// </summary>
    INetClient CreateNetClient(Guid? id = null, ILogger logger = null);

    void SendMessageAll(string message);
    void SendToSysClients(string message, TzCommandError err);
    void SendToPelvaTors(TzQuery query);
    void SendToSysClients(TzQuery query);

    Task StartAsync(CancellationToken cancellationToken);
    Task CancelStartAsync(bool withServiceLock);
    Task StopAsync();
    void Restart(string message = null);
    bool StartRestAPI();
    bool StopRestAPI();
    bool SendSettingsToRest(ObbenixInstance setting);

    void ShowCommandInfo(INetClient netClient, CmdInfo cmdInfo);
    void ShowCommandResult(INetClient netClient, CmdInfo cmdInfo);
    void DemoMode(bool on);
    void UninitClient(INetClient netClient);
    Task SendSystemInfo(ObbenixInstance instance);
    IServiceScope CreateScope();
    IPAddress GetServerAddress();
    event Action<RestartNeededEventArgs> RestartNeeded;
    event NullEventHandler RestartStarted;
    event NullEventHandler Restarted;
    event NullEventHandler StartCanceled;
    event NullEventHandler TryToStart;
    event Action<INetClient> ClientConnected;
    event Action<INetClient> ClientDisconnected;
    event Action<CmdInfo> CommandStarted;
    event Action<CmdInfo> CommandStoped;
    event Action<CancellationToken> Started;
    event Action<CancellationToken> NetworkStarted;
    event NullEventHandler Stoped;
    event NullEventHandler NetworkStoped;
    event NullEventHandler Exited;
    event Action<List<CmdInfo>> CommandProcessing;
    event Action<Exception> ListenErrorHandled;
    event Action<string> InitErrorHandled;
    event Action<bool> BeforeStartCancel;
    event Action<bool> AfterStartCancel;
}

/*
 * Serves one TCP client: it reads TzQuery messages from the socket, has the base class process
 * each on the thread pool, and writes replies back, over TLS when negotiated. OnStart wraps the
 * socket in a NetworkStream, arms a timeout for a silent client and starts a zero-byte read. Each
 * completion in ReceiveDataCallback reads one query and, on success, subscribes again. A sent
 * TZ_SSL_INIT reply stores the server certificate, and the next completion runs the handshake and
 * switches NetStream to the SSL stream. SendQuery waits for the first received data, then
 * serializes writes. Command and login hooks enforce OnlySSL and remote-connection settings.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IxtaVik;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Obbenix.Fa.Legacy.Types.Shared.Network;
using System.ServiceModel.Security;
using System.ServiceModel;
using Microsoft.Extensions.Logging.Abstractions;

namespace JalraRex.Net
{
    public class TcpNetClient : TzNetClient
    {
        /// <summary>
        /// Auto-reset event used as a send lock. It starts unset, so SendQuery waits until
        /// ReceiveDataCallback first marks the client alive and sets it. Each sender then sets it
        /// again when done.
        /// </summary>
        private readonly AutoResetEvent sendingEvent = new AutoResetEvent(false);
        /// <summary>
        /// Reset while each incoming query is read, and set by OnDone when the connection is torn
        /// down.
        /// </summary>
        private readonly ManualResetEvent breakEvent = new ManualResetEvent(false);
        private readonly object breakEventSync = new object();

        /// <summary>
        /// True once the TLS handshake has succeeded. It selects which stream NetStream returns and
        /// which checks CheckCommand applies.
        /// </summary>
        private bool isSSL = false;
        private TcpClient tcpClient = null;
        /// <summary>
        /// Armed by OnStart and disposed by the first read completion, so it can close only a
        /// client that has sent nothing.
        /// </summary>
        private TimerEx initSocketTimer;
        private IPEndPoint remoteInfo = null;
        private NetworkStream _networkStream = null;
        private ObbenixSslStream _sslStream = null;
        /// <summary>
        /// Policy errors recorded by the certificate callback during the handshake, later checked
        /// by CheckCommand.
        /// </summary>
        private SslPolicyErrors sslPolicyErrors;
        /// <summary>
        /// Set once a TZ_SSL_INIT acknowledgement has been sent. While it is set and isSSL is
        /// false, the next read completion runs the server-side handshake with it.
        /// </summary>
        private X509Certificate2 _serverCertificate = null;
        private ApiObject ApiObject;

        public TcpNetClient(TzServer server, TcpClient tcpClient, bool isInternal = false)
            : base(server, false, isInternal)
        {
            // A null client is rejected before Init, whose OnInit reads the remote endpoint from
            // it.
            this.tcpClient = tcpClient ?? throw new ArgumentNullException(nameof(tcpClient));
            Init();
        }

        public override bool IsConnected => tcpClient != null && tcpClient.Connected;

        public override string NetInfo => remoteInfo.ToString();

        protected override string LoginInfo => NetInfo;

        /// <summary>
        /// The plain stream until the handshake succeeds, the SSL stream afterwards, and plain
        /// again after TZ_SSL_QUIT.
        /// </summary>
        private Stream NetStream => isSSL ? _sslStream : (Stream)_networkStream;

        protected override void OnInit()
        {
            base.OnInit();

            remoteInfo = (IPEndPoint)tcpClient.Client.RemoteEndPoint;
        }

        protected override void OnDone()
        {
            base.OnDone();

            // Errors while shutting the socket are only logged. The finally block still clears
            // tcpClient, which makes IsConnected false, and sets breakEvent.
            try
            {
                if (tcpClient != null)
                {
                    if (tcpClient.Client != null)
                        tcpClient.Client.Shutdown(SocketShutdown.Both);
                    tcpClient.Close();
                }
            }
            catch (Exception ex)
            {
                TzServer.LogException("", ex, false);
            }
            finally
            {
                tcpClient = null;
                if (breakEvent != null)
                    breakEvent.Set();
            }
        }

        protected override string GetInitLogMessage()
        {
            return String.Format("{0} netLogin: {1}", IDString, NetInfo);
        }

        protected override TzQueryItem OnQuery(TzQuery readQuery, out TzQuery sendQuery)
        {
            TzCommandError result = TzCommandError.IDS_OK;

            // Only client queries, requests and system queries are inspected here. Any other query
            // type, and any command not listed below, goes to base.OnQuery.
            switch (readQuery.QueryType)
            {
                case TzQueryType.ClientQuery:
                case TzQueryType.Request:
                // The client manager sends its network check (TZ_REDIRECT) as a system query.
                case TzQueryType.System:
                    switch ((TzCommand)readQuery.Cmd)
                    {
                        // Answers a TLS upgrade request over the still-plain stream. The handshake
                        // itself is not done here: the certificate is kept only if the
                        // acknowledgement was sent, and the next read completion authenticates
                        // with it.
                        case TzCommand.TZ_SSL_INIT:
                            X509Certificate2 serverCertificate = null;
                            sendQuery = CreateQuery(TzCommand.TZ_SSL_INIT_ACK);
                            sendQuery.CopyFrom(readQuery, true, false);
                            sendQuery.DS.Tables.Clear();
                            sendQuery.Empty = true;
                            try
                            {
                                // An existing SSL stream yields IDS_SSL_INITED. Since that is not
                                // IDS_OK, no certificate table is added, and a null certificate is
                                // stored after sending.
                                if (_sslStream != null)
                                    result = TzCommandError.IDS_SSL_INITED;
                                else
                                {
                                    this.m_certThumbprint = null;
                                    // The configured thumbprint is tried first. When it is empty,
                                    // fails the check or finds no certificate, a certificate from
                                    // CertificateHelper is used instead, created if none exists.
                                    string certThumbprint = Server.Settings.Current.CertThumbprint;
                                    if (!string.IsNullOrEmpty(certThumbprint))
                                    {
                                        result = ObbenixSslStream.CheckCertificate(certThumbprint, out serverCertificate);
                                    }
                                    if(result != TzCommandError.IDS_OK || serverCertificate == null)
                                    {
                                        serverCertificate = JalraRex.Utils.Helpers.CertificateHelper.GetOrCreateCertificate(createIfNotExists: true);
                                        if (serverCertificate != null)
                                        {
                                            result = TzCommandError.IDS_OK;
                                        }
                                    }
                                }

                                if (result == TzCommandError.IDS_OK)
                                {
                                    // CheckCommand's OnlySSL gate looks at this thumbprint, so
                                    // from here on it accepts commands other than the three it
                                    // exempts, even before the handshake has run.
                                    m_serverCertThumbprint = serverCertificate.Thumbprint;
                                    // The name sent to the client is the first non-empty value
                                    // among the simple name, the DNS name and the DNS name from
                                    // the alternative name, with localhost as the fallback. For
                                    // example, a certificate whose only name is an alternative
                                    // name of host1 yields host1.
                                    var commonName = "localhost";
                                    var simpleName = serverCertificate.GetNameInfo(X509NameType.SimpleName, false);
                                    if (string.IsNullOrEmpty(simpleName))
                                    {
                                        var dnsName = serverCertificate.GetNameInfo(X509NameType.DnsName, false);
                                        if (string.IsNullOrEmpty(dnsName))
                                        {
                                            var altName = serverCertificate.GetNameInfo(X509NameType.DnsFromAlternativeName, false);
                                            if (!string.IsNullOrEmpty(altName))
                                            {
                                                commonName = altName;
                                            }
                                        }
                                        else
                                        {
                                            commonName = dnsName;
                                        }
                                    }
                                    else
                                    {
                                        commonName = simpleName;
                                    }
                                    sendQuery.Empty = false;
                                    // The reply carries one table, Certificate, with a single name
                                    // column and a single row.
                                    DataTable returnData = sendQuery.DS.Tables.Add("Certificate");
                                    returnData.Columns.Add("name", typeof(string));
                                    returnData.Rows.Add(new object[] { commonName });
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure here, including during certificate lookup or
                                // creation, is reported as IDS_SSL_INIT_FAILED in the reply rather
                                // than closing the connection.
                                result = TzCommandError.IDS_SSL_INIT_FAILED;
                                TzServer.LogMessage("TzNetClient.CreateSSLStream", String.Format("SSL init failed. {0}", IDString), 1, 0);
                                TzServer.LogException("TzNetClient.CreateSSLStream", ex, false);
                            }

                            sendQuery.Result = result;

                            // If sending fails, the certificate is not kept, so no handshake is
                            // attempted on the next read.
                            if (SendQuery(sendQuery))
                                _serverCertificate = serverCertificate;
                            return null;

                        case TzCommand.TZ_SSL_QUIT:
                            sendQuery = CreateQuery(TzCommand.TZ_SSL_QUIT_ACK);
                            sendQuery.CopyFrom(readQuery, true, false);
                            // Without an SSL stream the reply is IDS_SSL_NOT_INITED and no state
                            // changes.
                            result = _sslStream != null ? TzCommandError.IDS_OK : TzCommandError.IDS_SSL_NOT_INITED;
                            sendQuery.Result = result;
                            SendQuery(sendQuery);
                            // The acknowledgement is sent before the reset, so it is still written
                            // over the SSL stream. Later traffic uses the plain NetworkStream.
                            if (result == TzCommandError.IDS_OK)
                            {
                                _serverCertificate = null;
                                this.m_serverCertThumbprint = null;
                                _sslStream = null;
                                isSSL = false;
                            }
                            return null;

                        case TzCommand.TZ_REDIRECT:
                            // The target instance comes from the instance column of the first row
                            // of table DATA. A missing table, column or row leaves it null.
                            DataTable dataTable = readQuery.DS.Tables["DATA"];
                            string instanceName = dataTable != null && dataTable.Columns.Contains("instance") && 0 < dataTable.Rows.Count 
                                ? dataTable.Rows[0]["instance"].ToString()
                                : null;

                            // The request's tables are cleared first, so CopyFrom finds none of
                            // them when building the acknowledgement.
                            readQuery.DS.Tables.Clear();
                            
                            sendQuery = CreateQuery(TzCommand.TZ_REDIRECT_ACK);
                            sendQuery.CopyFrom(readQuery, true, false);

                            // A missing name, or one naming this server's own instance, gets an
                            // empty IDS_OK reply. Any other name is resolved by
                            // OnRedirectProcessing, whose result and Redirect table form the
                            // reply.
                            if(instanceName != null && !Server.Settings.Current.NameIs(instanceName))
                            {
                                sendQuery.Empty = false;
                                sendQuery.Result = OnRedirectProcessing(instanceName, sendQuery.DS);
                            }
                            else
                            {
                                sendQuery.Empty = true;
                                sendQuery.Result = TzCommandError.IDS_OK;
                            }
                            SendQuery(sendQuery);
                            
                            return null;
                    }
                    // Commands not handled above leave the outer switch here and go to the base
                    // handler.
                    break;
            }

            return base.OnQuery(readQuery, out sendQuery);
        }

        protected override TzCommandError CheckCommand()
        {
            // After the handshake, a recorded policy error equal to RemoteCertificateChainErrors
            // or RemoteCertificateNameMismatch is returned for every command instead of running
            // it.
            if (isSSL)
            {
                if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors)
                    return TzCommandError.IDS_SSL_CERTIFICATE_CHAIN_ERROR;
                if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch)
                    return TzCommandError.IDS_SSL_CERTIFICATE_NAME_MISMATCH;
            }
            else
            {
                // On a plain external connection with OnlySSL set, commands are refused until a
                // TZ_SSL_INIT reply has set the server certificate thumbprint. The three listed
                // commands pass, so a client can check the connection and negotiate TLS.
                if (!IsInternal && tcpClient != null && Server.Settings.Current.OnlySSL && string.IsNullOrEmpty(this.m_serverCertThumbprint)
                    && commandInfo.Cmd != TzCommand.TZ_SSL_INIT
                    && commandInfo.Cmd != TzCommand.TZ_SSL_QUIT
                    && commandInfo.Cmd != TzCommand.TZ_CHECK_CONNECTION) // Seams bad idea but used by clients
                    return TzCommandError.IDS_CONNECT_SERVER_ONLY_SSL;
            }

            return base.CheckCommand();
        }

        protected override TzCommandError OnSysLoginProcessing()
        {
            // With no remote endpoint, the address check is skipped.
            if (remoteInfo != null)
            {
                var addr = remoteInfo.Address;

                // When remote connections are disallowed, a client passes if its address is
                // loopback, if the server itself uses a loopback address, or if its address is one
                // of this host's own addresses. Those are looked up through DNS on every login.
                // For example, a client at another machine's LAN address gets IDS_CONNECT_REMOTE.
                if(!InstanceSettings.AllowRemoteConnections)
                {
                    if(!IPAddress.IsLoopback(addr) && !Server.IsLoopbackAddress)
                    {
                        var host = Dns.GetHostEntry(Dns.GetHostName());
                        var found = false;
                        foreach (var ip in host.AddressList)
                        {
                            if(Equals(ip, addr))
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            return TzCommandError.IDS_CONNECT_REMOTE;
                        }
                    }
                }
            }

            return base.OnSysLoginProcessing();
        }

        protected override TzCommandError OnbllLoginProcessing()
        {
            // Under OnlySSL, a plain connection passes only when its API key equals the configured
            // secret. An empty configured secret never matches.
            if (InstanceSettings.OnlySSL)
            {
                if (!isSSL)
                {
                    if (!string.IsNullOrEmpty(InstanceSettings.ApiSecretKey) && ApiObject?.ApiKey == InstanceSettings.ApiSecretKey)
                    {
                        return TzCommandError.IDS_OK;
                    }
                    else
                    {
                        return TzCommandError.IDS_CONNECT_SERVER_ONLY_SSL;
                    }
                }
            }

            // SSL connections, and every connection when OnlySSL is off, get IDS_OK; the base
            // method is not called.
            return TzCommandError.IDS_OK;
        }

        /// <summary>
        /// Resolves the named instance and writes its address into ds for the TZ_REDIRECT
        /// acknowledgement. It returns an error code when the instance is unknown or has no running
        /// process.
        /// </summary>
        protected override TzCommandError OnRedirectProcessing(string instanceName, DataSet ds)
        {
            TzServer.LogMessage(null, IDString + " Redirect to: " + instanceName, 1, 0);
            ObbenixInstance obbenixInstance = null;
            // The first instance whose NameIs matches is used.
            foreach (var item in JalraRex.Utils.ObbenixInstanceHelper.GetInstances())
                if (item.NameIs(instanceName))
                {
                    obbenixInstance = item;
                    break;
                }
            if (obbenixInstance == null)
            {
                TzServer.LogMessage(null, IDString + " Redirect: Instance not exist", 1, 0);
                return TzCommandError.IDS_REDIRECT_INSTANCE_NOT_EXIST;
            }
            int? process = obbenixInstance.FindProcess();
            if (process == null)
            {
                TzServer.LogMessage(null, IDString + " Redirect: Instance not running", 1, 0);
                return TzCommandError.IDS_REDIRECT_INSTANCE_NOT_RUNNING;
            }
            // On success the reply gains a Redirect table with one address row, and IDS_REDIRECT
            // becomes the acknowledgement's result.
            DataTable dataTable = ds.Tables.Add("Redirect");
            dataTable.Columns.Add("address", typeof(string));
            DataRow row = dataTable.NewRow();
            string address = TzTypesSettings.GetServerAddress(obbenixInstance.ServerIP, obbenixInstance.ServerPort);
            row["address"] = address;
            dataTable.Rows.Add(row);
            TzServer.LogMessage(null, IDString + " Redirect address: " + address, 1, 0);
            return TzCommandError.IDS_REDIRECT;
        }

        public override void OnStart()
        {
            try
            {
                // Reads and writes start on the plain stream; the SSL stream replaces it only
                // after a handshake.
                _networkStream = new NetworkStream(tcpClient.Client);
                // ReceiveDataInitTimeout is in seconds, so 30 gives 30000 ms. A zero or negative
                // value arms no timer.
                var socketInitInterval = (int)TimeSpan.FromSeconds(Server.Settings.ReceiveDataInitTimeout).TotalMilliseconds;
                if (socketInitInterval > 0)
                {
                    initSocketTimer = new TimerEx((x =>
                    {
                        if (TzTypesSettings.LogLevel > 0)
                            TzServer.LogMessage(null, IDString + " TZ_CI close - init timeout", 1, 0);
                        if (IsRunning)
                            Close();
                    }), socketInitInterval, -1);
                }
                ReceiveDataSubscribe();
            }
            catch (Exception ex)
            {
                // A setup failure is logged and closes the client at once.
                TzServer.LogException(null, ex, false);
                Close();
            }
        }

        public override bool SendQuery(TzQuery query)
        {
            // Nothing is sent before the first read marks the client alive, or after it stops.
            if (!m_running || !m_isAlive)
                return false;

            bool semaphore = false;

            try
            {
                // Waiting in 100 ms slices lets a sender give up when the client stops, instead of
                // blocking on the lock indefinitely.
                while (!sendingEvent.WaitOne(100, false))
                {
                    if (!m_running || !m_isAlive)
                        return false;
                }

                // Records ownership, so finally releases the lock only if this call took it.
                semaphore = true;

                if (tcpClient == null || !tcpClient.Connected)
                    return false;

                // Non-empty queries share one out-of-memory handler per ClientGUID, created on
                // first use and reused afterwards.
                var errorHandler = query.Empty
                    ? null
                    : ((TzServer)Server).OutOfMemoryHandlers.AddOrUpdate(ClientGUID, x => new TzQueryOutOfMemoryHandler(), (x, y) => y);

                // Writes go through NetStream, so after the handshake they use the SSL stream.
                bool send = query.Send(NetStream, errorHandler);
                if (send)
                {
                    NetStream.Flush();

                    if (TzTypesSettings.LogLevel > 0)
                        TzServer.LogMessage(null, "Data sended", 1, 0);
                }
                else
                {
                    if (TzTypesSettings.LogLevel > 0)
                        TzServer.LogMessage(null, String.Format("State: {0}", query.state), 1, 0);
                }
                // A client that stopped during the write reports failure even if the write
                // succeeded.
                if (!m_running || !m_isAlive)
                    return false;
                return send;
            }
            catch (ThreadAbortException ex)
            {
                if (m_running || TzTypesSettings.LogLevel > 0)
                {
                    TzServer.LogMessage(null, "Exception: " + ex.Message, 1, 0);
                    TzServer.LogException(null, ex, false);
                }

                // Thread aborts are logged and rethrown. Other exceptions are logged only while
                // running, and the call returns false.
                throw;
            }
            catch (Exception ex)
            {
                if (m_running)
                {
                    TzServer.LogMessage(null, "Exception: " + ex.Message, 1, 0);
                    TzServer.LogException(null, ex, false);
                }

                return false;
            }
            finally
            {
                if (semaphore)
                    sendingEvent.Set();
            }
        }

        /// <summary>
        /// Upgrades the plain stream to TLS as the server, using the given certificate. On failure
        /// it logs, notifies system clients, closes the partial SSL stream and the client, and
        /// returns false.
        /// </summary>
        private bool SSLAuthenticateAsServer(Stream stream, X509Certificate2 sslCertificate)
        {
            try
            {
                _sslStream = new ObbenixSslStream(stream, true, (X509Certificate2 certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) =>
                {
                    TzServer.LogMessage(null, "Client certificate: " + (certificate?.Thumbprint ?? "NULL"));
                    TzServer.LogMessage(null, "Server certificate: " + (sslCertificate?.Thumbprint ?? "NULL"));
                    // Each validation clears any earlier certificate login and records the policy
                    // errors for CheckCommand.
                    LoginFromCertificate = null;
                    this.sslPolicyErrors = sslPolicyErrors;

                    // Only with certificate login enabled does a policy error reject the client
                    // certificate and fail the handshake. Otherwise the callback accepts it and
                    // leaves the recorded errors to CheckCommand.
                    if (InstanceSettings.AllowCertificateLogin)
                    {
                        if (sslPolicyErrors != SslPolicyErrors.None)
                        {
                            var chainStatus = string.Join("\t", chain.ChainStatus.Select<X509ChainStatus, string>(i => i.StatusInformation));
                            var msg = $"Client certificate validation failed. SSL Policy Errors: {sslPolicyErrors}. \nChain errors: \n\t{chainStatus}";
                            TzServer.LogMessage(null, msg);
                            return false;
                        }

                        var certificate2 = new X509Chain();
                        certificate2.Build(sslCertificate);

                        // The login is taken from the configured certificate field and regex. An
                        // extraction error is only logged, and a blank result leaves
                        // LoginFromCertificate null.
                        var extractedLogin = IxtaVik.Shared.Helpers.X509Certificate2Helper.GetLogin(certificate, InstanceSettings.CertificateLoginField, InstanceSettings.CertificateLoginRegex, out string extractionException);
                        if(extractionException != null) 
                        {
                            TzServer.LogMessage(null, $"Extraction exception: " + extractionException);
                        }

                        if (!string.IsNullOrWhiteSpace(extractedLogin))
                        {
                            TzServer.LogMessage(null, "Login from certificate extracted: " + extractedLogin);
                            LoginFromCertificate = extractedLogin;
                        }
                    }

                    return true;
                });
                _sslStream.AuthenticateAsServer(sslCertificate, true, Server.Settings.Current.CheckCertRevocation);
                // Only after a successful handshake does NetStream switch to the SSL stream and
                // the client thumbprint get stored.
                isSSL = true;
                this.m_certThumbprint = _sslStream.CertThumbprint;
                return true;
            }
            catch(Exception ex)
            {
                TzServer.LogException(null, ex, false);
                Server.SendToSysClients(ex.Message, TzCommandError.IDS_SSL_INIT_FAILED);
                if (_sslStream != null)
                {
                    _sslStream.Close();
                    _sslStream = null;
                }
                Close();
                return false;
            }
        }

        private void ReceiveDataSubscribe()
        {
            if (TzTypesSettings.LogLevel > 0)
                TzServer.LogMessage(null, IDString + " ReceiveDataSubscribe", 1, 0);
            Stream stream = NetStream;
            // A zero-byte read waits for data without consuming any, so the callback can still run
            // the TLS handshake or read a whole query. The stream is passed as state so that
            // EndRead targets the stream the read began on, even if NetStream has since changed.
            stream.BeginRead(new byte[0], 0, 0, new AsyncCallback(ReceiveDataCallback), stream);
        }

        private void ReceiveDataCallback(IAsyncResult ar)
        {
            if (TzTypesSettings.LogLevel > 0)
                TzServer.LogMessage(null, IDString + " ReceiveDataCallback", 1, 0);

            // Any completed read, even one that then fails, cancels the init timeout.
            if (initSocketTimer != null)
            {
                initSocketTimer.Dispose();
                initSocketTimer = null;
            }

            bool valid = false;
            try
            {
                // End the read process.

                if (ar.AsyncState is Stream)
                    ((Stream)ar.AsyncState).EndRead(ar);
                else
                    throw new Exception("Invalid AsyncState");

                if (!m_running)
                    return;

                valid = tcpClient.Connected;
                if (valid)
                {
                    if (TzTypesSettings.LogLevel > 0)
                        TzServer.LogMessage(null, $"{IDString} socket.Available {tcpClient.Available}", 1, 0);

                    // This is the first read after a TZ_SSL_INIT acknowledgement. The waiting data
                    // is taken as the client's handshake, so authentication runs on the raw
                    // NetworkStream before any query is read.
                    if (_serverCertificate != null && !isSSL)
                    {
                        // On failure SSLAuthenticateAsServer has already closed the client, so the
                        // return below skips the close at the end of this method.
                        var sslInitialized = SSLAuthenticateAsServer(_networkStream, _serverCertificate);
                        if(!sslInitialized)
                        {
                            // if response fails - close session.
                            return;
                        }
                    }

                    // The first successful read opens the send lock, letting SendQuery write.
                    if (!m_isAlive)
                    {
                        m_isAlive = true;
                        sendingEvent.Set();
                    }

                    m_query = new TzQuery(m_query);
                    // breakEvent stays reset while this query is read; OnDone sets it on teardown.
                    lock (breakEventSync)
                    {
                        breakEvent.Reset();
                    }

                    var errorHandler = m_query.Empty
                        ? null
                        : ((TzServer)Server).OutOfMemoryHandlers.AddOrUpdate(ClientGUID, x => new TzQueryOutOfMemoryHandler(), (x, y) => y);

                    // A false result means the read failed, with the reason left in m_query.state
                    // and m_query.exception.
                    bool query = m_query.Read(NetStream, errorHandler);

                    if (!m_running)
                        return;

                    if (query)
                    {
                        // Each query is handled on the thread pool so the next read can be
                        // subscribed at once. Several queries may therefore be processed
                        // concurrently.
                        ThreadPool.QueueUserWorkItem(x =>
                        {
                            TzQuery readQuery = x as TzQuery;
                            TzQuery sendQuery = null;
                            RegisterQuery(readQuery, out sendQuery, qi =>
                            {
                                // Both queries are disposed when the registered item completes, or
                                // at once when RegisterQuery supplies no item.
                                if (qi != null)
                                    qi.Callback = q =>
                                    {
                                        q.Dispose();
                                        sendQuery.Dispose();
                                    };
                                else
                                {
                                    readQuery.Dispose();
                                    sendQuery.Dispose();
                                }
                            });
                        }, m_query);

                        // Subscribing again only after a good read keeps a single read outstanding
                        // at a time.
                        ReceiveDataSubscribe();
                    }
                    else
                    {
                        if (TzTypesSettings.LogLevel > 0)
                            TzServer.LogMessage(null, IDString + " ReadData message: " + m_query?.exception?.Message, 1, 0);

                        valid = false;

                        // Only CRC and data errors are logged in full; any other failed state just
                        // leads to closing the client.
                        switch (m_query.state)
                        {
                            case TzQueryStateEnum.TQS_InvalidCrc:
                            case TzQueryStateEnum.TQS_InvalidData:
                                TzServer.LogMessage("TzNetClient.ReceiveDataCallback", m_query.exception.Message, 1, 0);
                                TzServer.LogException("TzNetClient.ReceiveDataCallback", m_query.exception, false);
                                break;
                        }

                        m_query.Dispose();

                        if (!m_running)
                            return;
                    }
                }
                else
                {
                    if (TzTypesSettings.LogLevel > 0)
                        TzServer.LogMessage(null, IDString + " no data available", 1, 0);
                }
            }
            catch (Exception ex)
            {
                valid = false;
                if (m_running)
                {
                    TzServer.LogMessage(null, $"{IDString} state: {m_query?.state} exception: {ex.Message}", 1, 0);
                    TzServer.LogException("TzNetClient.ReceiveDataCallback", ex, false);
                }
            }

            if (!m_running)
                return;

            // Any failure, including a disconnected socket, closes the client from the thread pool
            // rather than from inside this I/O callback.
            if (!valid)
            {
                if (TzTypesSettings.LogLevel > 0)
                    TzServer.LogMessage(null, IDString + " ReceiveDataCallback fault", 1, 0);
                try
                {
                    ThreadPool.QueueUserWorkItem( x =>
                    {
                        Close();
                    });
                }
                catch(Exception ex)
                {
                    TzServer.LogException("TzNetClient.ReceiveDataCallback !Close!", ex, false);
                }
            }
        }
    }
}

/*
 * Administrative commands that a TzNetClient runs on the server side: listing connected users,
 * messaging and disconnecting them, running ad-hoc SQL, reading and clearing the server logs,
 * switching demo mode, managing named instances, changing the archive path and probing a SQL
 * Server instance. Most commands read their parameters from the first row of a named table in
 * ds_in and answer either through AddOutTable, by adding a table to ds_out, or by attaching a file
 * to sendQuery. Messages from validation are passed to AddErrorMessage, and its return value
 * decides whether the command stops or goes on. Work that must wait until the command has
 * finished, such as dropping users or switching mode, is handed to QueueMethod with a callback and
 * a state object. CheckSqlInstanceAsync brings the SQL helper's server and database caches, and
 * the instance settings, in line with what the SQL Server actually reports.
 */
using DocuWare.Platform.ServerClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using OBBENIX;
using OBBENIX.FilesAPI;
using OBBENIX.FilesAPI.Messages.Windcave;
using OBBENIX.FilesAPI.Windcave.Messages;
using JalraRex.LegacyDB;
using JalraRex.MultipleDb;
using JalraRex.ScanDB;
using JalraRex.TzScanIndexProvider;
using IxtaVik;
using Obbenix.Shared.Scan;
using Obbenix.Core.CloudStorage;
using static System.Net.Mime.MediaTypeNames;
using Path = System.IO.Path;

namespace JalraRex
{
    // Partial class of TzNetClient. Methods here are executed inside TzNetClient.
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
    {
        /// <summary>
        /// Builds one UserAccount table covering every stored account plus every connected system
        /// client. An account gets one row per live connection and one more per child connection,
        /// so a user with two connections, each with one child, produces four rows. Offline
        /// accounts get a single row.
        /// </summary>
        internal TzCommandError bllGetObbenixUsers()
        {
            var result = TzCommandError.NoError;
            // Sorting by login keeps each user's rows together and in a stable order in the
            // output.
            var users = sqlHelper.UserAccounts.OrderBy(x => x.login).ToList();
            
            var outTable = new TzDataTable(TzTable.UserAccount);
            for (int i = 0; i < users.Count; i++)
            {
                var userAccount = users[i];
                var userAccountRow = userAccount.Row;
                // Matches live connections by the account's login, so the row count for this
                // account depends on how many clients are connected right now.
                var netClients = Server.FindAllClientsByUserID(userAccount.login);
                
                // With no live connection the stored row itself is changed and added, with no
                // clone, and its connection-only fields are reset to empty values.
                if (netClients.Count == 0)
                {
                    userAccountRow[TzUserAccountFrnFilter.LastKnownIP].Value = string.Empty;
                    userAccountRow[TzUserAccountFrnFilter.IsNetLogin].Value = false;
                    // Offline users have no session, so loginTime is filled from the stored last
                    // login to keep that column populated.
                    userAccountRow[TzUserAccountFilter.loginTime].Value = userAccountRow[TzUserAccountFrnFilter.lastLogin].DateTimeValue;
                    userAccountRow[TzUserAccountFrnFilter.NetClientFID].Value = Guid.Empty;
                    outTable.Rows.Add(userAccount.Row);
                }
                else
                    foreach (TzNetClient netCl in netClients)
                    {
                        // Each connection gets its own clone because the same row object cannot be
                        // added twice with different values. Each clone is taken from the previous
                        // row, so any field not overwritten below carries over from the previous
                        // connection.
                        userAccountRow = (TzDataRow)userAccountRow.Clone();
                        userAccountRow[TzUserAccountFrnFilter.LastKnownIP].Value = netCl.NetInfo;
                        userAccountRow[TzUserAccountFrnFilter.IsNetLogin].Value = netCl.IsLogined;
                        userAccountRow[TzUserAccountFilter.loginTime].Value = netCl.LoginTime;
                        userAccountRow[TzUserAccountFrnFilter.NetClientFID].Value = netCl.ID;
                        userAccountRow[TzUserAccountFrnFilter.LoginSpecification].Value = netCl.AppID;
                        userAccountRow[TzUserAccountFrnFilter.PevCmdSSLThumbprint].Value = netCl.CertThumbprint;
                        //Obbenix FA 4.2.72 - ObbenixScanUI - Cmd and PrevCmd information to be available from ClientInfo Request
                        userAccountRow[TzUserAccountFrnFilter.CurrentCommand].Value = netCl.Cmd;
                        userAccountRow[TzUserAccountFrnFilter.PreviousCommand].Value = netCl.PrevCmd;
                        outTable.Rows.Add(userAccountRow);

                        // Child connections are listed right after their parent, each in its own
                        // clone of the parent's row.
                        foreach (TzNetClient netClChild in netCl.ChildNetClients)
                        {
                            userAccountRow = (TzDataRow)userAccountRow.Clone();
                            userAccountRow[TzUserAccountFrnFilter.LastKnownIP].Value = netClChild.NetInfo;
                            userAccountRow[TzUserAccountFrnFilter.LoginSpecification].Value = netClChild.AppID;
                            userAccountRow[TzUserAccountFrnFilter.IsNetLogin].Value = netClChild.IsLogined;
                            userAccountRow[TzUserAccountFilter.loginTime].Value = netClChild.LoginTime;
                            userAccountRow[TzUserAccountFrnFilter.NetClientFID].Value = netClChild.ID;
                            userAccountRow[TzUserAccountFrnFilter.PevCmdSSLThumbprint].Value = netClChild.CertThumbprint;
                            // The command columns of a child row are filled from the parent client
                            // netCl.
                            userAccountRow[TzUserAccountFrnFilter.CurrentCommand].Value = netCl.Cmd;
                            userAccountRow[TzUserAccountFrnFilter.PreviousCommand].Value = netCl.PrevCmd;
                            outTable.Rows.Add(userAccountRow);
                        }
                    }
            }

            // System clients are added even though they have no UserAccount record. Their rows are
            // built from scratch from the connection alone, so userID and isInactive remain unset
            // for them.
            var adminsClients = Server.GetSysClients(true);
            for (int i = 0; i < adminsClients.Count; i++)
            {
                var netCl = (TzNetClient)adminsClients[i];
                var netClRow = new TzDataRow(TzTable.UserAccount);
                // With no account record, the connection's user name fills both name and login.
                netClRow[TzUserAccountFilter.name].Value = netCl.UserName;
                netClRow[TzUserAccountFilter.login].Value = netCl.UserName;
                netClRow[TzUserAccountFilter.UserUnderControl].Value = false;
                netClRow[TzUserAccountFrnFilter.lastLogin].Value = netCl.LoginTime;
                netClRow[TzUserAccountFrnFilter.LastKnownIP].Value = netCl.NetInfo;
                //Amin flag
                netClRow[TzUserAccountFrnFilter.isSysLogin].Value = true;
                netClRow[TzUserAccountFrnFilter.IsNetLogin].Value = netCl.IsLogined;
                netClRow[TzUserAccountFilter.loginTime].Value = netCl.LoginTime;
                netClRow[TzUserAccountFrnFilter.NetClientFID].Value = netCl.ID;
                netClRow[TzUserAccountFrnFilter.PevCmdSSLThumbprint].Value = netCl.CertThumbprint;
                //Obbenix FA 4.2.72 - ObbenixScanUI - Cmd and PrevCmd information to be available from ClientInfo Request
                netClRow[TzUserAccountFrnFilter.CurrentCommand].Value = netCl.Cmd;
                netClRow[TzUserAccountFrnFilter.PreviousCommand].Value = netCl.PrevCmd;
                outTable.Rows.Add(netClRow);

                foreach (var netClChild in netCl.ChildNetClients)
                {
                    // The same clone-per-child pattern as for user accounts, so each child row
                    // starts from the system client's values.
                    netClRow = (TzDataRow)netClRow.Clone();
                    netClRow[TzUserAccountFrnFilter.LastKnownIP].Value = netClChild.NetInfo;
                    netClRow[TzUserAccountFrnFilter.LoginSpecification].Value = netClChild.AppID;
                    netClRow[TzUserAccountFrnFilter.IsNetLogin].Value = netClChild.IsLogined;
                    netClRow[TzUserAccountFilter.loginTime].Value = netClChild.LoginTime;
                    netClRow[TzUserAccountFrnFilter.NetClientFID].Value = netClChild.ID;
                    netClRow[TzUserAccountFrnFilter.PevCmdSSLThumbprint].Value = netClChild.CertThumbprint;
                    netClRow[TzUserAccountFrnFilter.CurrentCommand].Value = netCl.Cmd;
                    netClRow[TzUserAccountFrnFilter.PreviousCommand].Value = netCl.PrevCmd;
                    outTable.Rows.Add(netClRow);
                }
            }

            // The filter flags are combined with bitwise OR, so the export keeps only the listed
            // columns of the UserAccount table.
            var filter = (TzFilter.EmptyFilter
                | TzUserAccountFilter.login
                | TzUserAccountFilter.UserUnderControl
                | TzUserAccountFilter.name
                | TzUserAccountFilter.userID
                | TzUserAccountFilter.isInactive
                | TzUserAccountFrnFilter.lastLogin
                | TzUserAccountFrnFilter.LastKnownIP
                | TzUserAccountFrnFilter.isSysLogin
                | TzUserAccountFrnFilter.LoginSpecification
                | TzUserAccountFrnFilter.IsNetLogin
                | TzUserAccountFilter.loginTime
                | TzUserAccountFrnFilter.CurrentCommand
                | TzUserAccountFrnFilter.PreviousCommand
                | TzUserAccountFrnFilter.NetClientFID
                | TzUserAccountFrnFilter.PevCmdSSLThumbprint
                );
            AddOutTable(outTable.Export(filter));

            return result;
        }

        /// <summary>
        /// Sends the text in the first row of the message table to each target described by a row
        /// of the user table.
        /// </summary>
        internal TzCommandError bllSendMessageToUsers()
        {
            var result = TzCommandError.NoError;
            var strMessage = (string)ds_in.Tables[TzMessage.TableName].Rows[0][TzMessage.text];
            foreach (DataRow userRow in ds_in.Tables[TzUser.TableName].Rows)
            {
                // Reset for every row, so a value from one row cannot leak into the next.
                var userID = (string)string.Empty;
                var netClientFID = Guid.Empty;
                // A null netClientFID means broadcast to every live connection of that login.
                // Otherwise only the one connection with that ID is targeted.
                if (userRow.IsNull("netClientFID")) //Sending message for any NetClient with the selected userID
                {
                    userID = (string)userRow["login"];
                    var netClients = Server.FindAllClientsByUserID(userID);
                    foreach (var netClient in netClients)
                    {
                        netClient.SendMessage(strMessage, TzCommandError.NoError);
                    }
                }
                else
                {
                    netClientFID = (Guid)userRow["netClientFID"];
                    var netClient = Server.GetNetClient(netClientFID);
                    // A connection that has already gone away is skipped with no error, so the
                    // command still reports NoError.
                    if (netClient != null)
                    {
                        netClient.SendMessage(strMessage, TzCommandError.NoError);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Resolves the targets the same way as bllSendMessageToUsers, except that a Guid.Empty
        /// netClientFID also counts as "all connections of this login". The clients are only
        /// collected here, and the actual drop happens in the queued callback.
        /// </summary>
        internal TzCommandError bllKickUsers()
        {
            var result = TzCommandError.NoError;
            
            var tblUsers = ds_in.Tables[TzUser.TableName];

            // Targets are gathered before the drop, so all rows of the request are resolved
            // against the same set of live connections.
            var netClients = new List<INetClient>();
            foreach (DataRow userRow in tblUsers.Rows)
            {
                var userID = string.Empty;
                var netClientFID = userRow.IsNull("netClientFID") ? Guid.Empty : (Guid)userRow["netClientFID"];
                if (netClientFID == Guid.Empty) //Dropping User for any NetClient with the selected userID
                {
                    userID = (string)userRow["login"];
                    var clientsByUser = Server.FindAllClientsByUserID(userID);
                    foreach (var netClient in clientsByUser)
                    {
                        netClients.Add(netClient);
                    }
                }
                else
                {
                    var netClient = Server.GetNetClient(netClientFID);
                    if (netClient != null)
                    {
                        netClients.Add(netClient);
                    }
                }
            }
            // The list is passed as QueueMethod's state argument and cast back inside the
            // callback. The callback does nothing unless the error it receives is NoError.
            QueueMethod((e, x) =>
            {
                if (e != TzCommandError.NoError) return;
                // If one DropUser throws a non-abort exception, the exception is logged and the
                // clients after it in the list are not dropped.
                try
                {
                    foreach (var netClient in (List<INetClient>)x)
                        netClient.DropUser();
                }
                catch (ThreadAbortException) { }
                catch (Exception ex) { TzServer.LogException("bllKickUsers", ex); }
            }, netClients);
            return result;
        }

        /// <summary>
        /// Runs the SQL text taken from the settings table and returns the result set to the caller
        /// as an out table named "ResultTable".
        /// </summary>
        internal TzCommandError bllExecuteSqlQuery()
        {
            var result = TzCommandError.NoError;

            var sqlQuery = (string)ds_in.Tables[TzSettings.TableName].Rows[0][TzSettings.sqlQuery];
            DataTable resultTable = null;
            var dbMngr = new TzDBManager(this, false, null);
            // With catchExceptions off, failures from the manager reach the catch below, where the
            // exception message becomes the command's error message.
            dbMngr.catchExceptions = false;
            try
            {
                result = dbMngr.dbExecToDataTable(sqlQuery, out resultTable, "ResultTable");
                if (result != TzCommandError.NoError)
                {
                    // On a non-NoError result the method returns before resultTable is added, so
                    // no partial table is sent.
                    return result;
                }
            }
            catch (Exception ex)
            {
                return AddErrorMessage(ex.Message);
            }
            AddOutTable(resultTable);

            return result;
        }

        /// <summary>
        /// Sends the error log file to the caller as a "log" attachment. A missing file gives
        /// LogFileNotFoundSynchroniseAndTryAgain instead.
        /// </summary>
        internal TzCommandError bllViewServerErrorLog()
        {
            var logPath = TzTypesSettings.ServerErrorsLogPath;
            if (!File.Exists(logPath)) return TzCommandError.LogFileNotFoundSynchroniseAndTryAgain;

            var tmpFile = new TzQueryAttachment("log", logPath
                , true, 0L);
            sendQuery.Attachments.Add(tmpFile);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Same as bllViewServerErrorLog but for the general server log path.
        /// </summary>
        internal TzCommandError bllViewServerLog()
        {
            var logPath = TzTypesSettings.ServerLogPath;
            if (!File.Exists(logPath)) return TzCommandError.LogFileNotFoundSynchroniseAndTryAgain;

            var tmpFile = new TzQueryAttachment("log", logPath
                , true, 0L);
            sendQuery.Attachments.Add(tmpFile);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Empties the error log by deleting it and creating a new zero-length file at the same
        /// path.
        /// </summary>
        internal TzCommandError bllClearServerErrorLog()
        {
            var logPath = TzTypesSettings.ServerErrorsLogPath;
            if (File.Exists(logPath))
            {
                TzUtils.DeleteFile(logPath);
            }

            var tempDir = Path.GetDirectoryName(logPath);
            // The directory is created when missing, because File.Create throws
            // DirectoryNotFoundException if the folder does not exist.
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            // Close releases the FileStream that File.Create returns, so the new file is not left
            // open by this process.
            File.Create(logPath).Close();
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Same delete-and-recreate sequence as bllClearServerErrorLog, applied to the general
        /// server log.
        /// </summary>
        internal TzCommandError bllClearServerLog()
        {
            var logPath = TzTypesSettings.ServerLogPath;
            if (File.Exists(logPath))
            {
                TzUtils.DeleteFile(logPath);
            }
            var tempDir = Path.GetDirectoryName(logPath);
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            File.Create(logPath).Close();
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Returns a one-row, one-column table "Info" that holds the log directory path.
        /// </summary>
        internal TzCommandError ViewServerLogDir()
        {
            var dataTable = new DataTable("Info");
            dataTable.Columns.Add("logDir", typeof(String));

            var dataRow = dataTable.NewRow();
            dataRow["logDir"] = TzTypesSettings.LogDirectory;
            dataTable.Rows.Add(dataRow);
            AddOutTable(dataTable);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Turning demo mode on is refused while more than one client is logged in. Turning it off
        /// is always accepted.
        /// </summary>
        internal TzCommandError bllSetServerMode()
        {
            var res = TzCommandError.NoError;
            var isDemo = (bool)ds_in.Tables[TzSettings.TableName].Rows[0][TzSettings.isDemo];
            var clients = Server.GetLoginedClients(null);
            // A count of exactly one is allowed, for example 1 client gives no error while 2
            // clients give the CannotSwitchIntoDemoMode error.
            if (isDemo && clients.Count > 1)
                return TzCommandError.CannotSwitchIntoDemoModeThereAreActiveClientsBesidesYou;

            // The mode change is queued with isDemo as state and is applied only if the queued
            // callback receives NoError.
            QueueMethod((e, x) =>
            {
                if (e != TzCommandError.NoError) return;
                Server.DemoMode((bool)x);
            },
                isDemo);
            return res;
        }

        /// <summary>
        /// Validates an instance name and echoes back the name returned by CheckInstanceName, which
        /// may differ from the input.
        /// </summary>
        internal TzCommandError bllCheckObbenixInstanceName()
        {
            string instanceName = (string)TZ_CI.ds_in.Tables["Instance"].Rows[0][ObbenixInstanceTable.name];
            string validateMessage;
            instanceName = ObbenixInstanceQueryManager.CheckInstanceName(instanceName, out validateMessage);
            // A validation message does not always end the command. If AddErrorMessage returns
            // NoError, the checked name is still written to the output.
            if (validateMessage != null)
            {
                TzCommandError result = TZ_CI.AddErrorMessage(validateMessage);
                if (result != TzCommandError.NoError)
                {
                    return result;
                }
            }
            DataTable outTableFrames = ds_out.Tables.Add("Instance");
            outTableFrames.Columns.Add(ObbenixInstanceTable.name, typeof(string));
            DataRow newRowFrames = outTableFrames.NewRow();
            newRowFrames[ObbenixInstanceTable.name] = instanceName;
            outTableFrames.Rows.Add(newRowFrames);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Creates an instance from a single-row "Instance" table and returns its resulting state
        /// as one row of an "Instances" table.
        /// </summary>
        internal TzCommandError bllNewObbenixInstance()
        {
            DataTable inTable = TZ_CI.ds_in.Tables["Instance"];
            // A missing table or any row count other than exactly one is rejected before any field
            // is read.
            if (inTable == null)
            {
                return ErrorHelper.InvalidInputTableName("Instance");
            }
            if (inTable.Rows.Count != 1)
            {
                return ErrorHelper.InvalidInputRowsCount(inTable, 1);
            }
            // The master database connection comes from the SQL fields of the input row, and the
            // instance is built on top of it.
            ObbenixDB masterDB = new ObbenixDB();
            masterDB.Instance = (string)inTable.Rows[0][ObbenixInstanceType.sqlInstance];
            masterDB.Database = (string)inTable.Rows[0][ObbenixInstanceType.database];
            masterDB.Login = (string)inTable.Rows[0][ObbenixInstanceType.sqlLogin];
            masterDB.Password = (string)inTable.Rows[0][ObbenixInstanceType.sqlPassword];
            masterDB.SSPI = (bool)inTable.Rows[0][ObbenixInstanceType.sqlSSPI];
            ObbenixInstance instance = new ObbenixInstance((string)inTable.Rows[0][ObbenixInstanceType.name], true, masterDB);
            instance.AliasName = (string)inTable.Rows[0][ObbenixInstanceType.aliasName];
            instance.AutoStart = (bool)inTable.Rows[0][ObbenixInstanceType.autoStart];
            instance.SysLogin = (string)inTable.Rows[0][ObbenixInstanceType.sysLogin];
            instance.SysPassword = (string)inTable.Rows[0][ObbenixInstanceType.sysPassword];
            instance.AllowRemoteConnections = (bool)inTable.Rows[0][ObbenixInstanceType.allowRemoteConnections];
            instance.Portable = (bool)inTable.Rows[0][ObbenixInstanceType.portable];
            // Master DB settings are generated only after all instance properties are set, since
            // GenerateMasterDBSettings runs on the filled-in instance.
            instance.DBSettings.MasterDb = instance.GenerateMasterDBSettings();
            
            // A portable instance needs a "setup" attachment. The attachment is moved, not copied,
            // to a temp setup.exe path, so the original attachment file no longer exists at its
            // first location.
            if (instance.Portable)
            {
                var setupFile = readQuery.Attachments["setup"];
                if (setupFile == null)
                {
                    return TzCommandError.SetupFileNotFound;
                }
                instance.SetupPath = TzTypesSettings.GetTempFileFullPath("setup.exe");
                File.Move(setupFile.filePath, instance.SetupPath);
            }
            
            string validateMessage;
            ObbenixInstanceQueryManager.NewInstance(instance, out validateMessage);
            // As in bllCheckObbenixInstanceName, the output table is still produced when
            // AddErrorMessage returns NoError for the message.
            if (validateMessage != null)
            {
                TzCommandError result = TZ_CI.AddErrorMessage(validateMessage);
                if (result != TzCommandError.NoError)
                {
                    return result;
                }
            }

            // The returned row reflects the instance after NewInstance ran, including its running
            // state and server address.
            DataTable outTableFrames = ds_out.Tables.Add("Instances");
            outTableFrames.Columns.Add(ObbenixInstanceType.name, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.aliasName, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.isInstance, typeof(bool));
            outTableFrames.Columns.Add(ObbenixInstanceType.isRunning, typeof(bool));
            outTableFrames.Columns.Add(ObbenixInstanceType.autoStart, typeof(bool));
            outTableFrames.Columns.Add(ObbenixInstanceType.serverIP, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.port, typeof(ushort));
            
            DataRow newRowFrames = outTableFrames.NewRow();
            newRowFrames[ObbenixInstanceType.name] = instance.Name;
            newRowFrames[ObbenixInstanceType.aliasName] = instance.AliasName;
            newRowFrames[ObbenixInstanceType.isInstance] = instance.IsInstance;
            newRowFrames[ObbenixInstanceType.isRunning] = instance.IsRunning;
            newRowFrames[ObbenixInstanceType.autoStart] = instance.AutoStart;
            newRowFrames[ObbenixInstanceType.serverIP] = instance.ServerIP;
            newRowFrames[ObbenixInstanceType.port] = instance.ServerPort;
            outTableFrames.Rows.Add(newRowFrames);

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Removes the named instance. Removal of its database and files both default to true when
        /// the request has no column for them.
        /// </summary>
        internal async Task<TzCommandError> bllRemoveObbenixInstanceAsync(CancellationToken token)
        {
            DataTable dt = TZ_CI.ds_in.Tables["Instance"];
            var name = (string)dt.Rows[0][ObbenixInstanceType.name];
            var removeDB = true;
            var removeFiles = true;
            // The removal options are optional columns in the input table, so older requests
            // without them get full removal.
            if (dt.Columns.Contains(ObbenixInstanceType.removeDB))
            {
                removeDB = (bool)dt.Rows[0][ObbenixInstanceType.removeDB];
            }

            if (dt.Columns.Contains(ObbenixInstanceType.removeFiles))
            {
                removeFiles = (bool)dt.Rows[0][ObbenixInstanceType.removeFiles];
            }
            CommandErrorMessage validateMessage = await ObbenixInstanceQueryManager.RemoveInstanceAsync(name, removeDB, removeFiles);
            // Only a non-empty message is reported. A result with an empty message counts as
            // success.
            if (!string.IsNullOrEmpty(validateMessage.Message))
            {
                TzCommandError result = TZ_CI.AddErrorMessage(validateMessage.Message);
                if (result != TzCommandError.NoError)
                {
                    return result;
                }
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// On success a message is still recorded, but its AddErrorMessage result is ignored. On
        /// failure the result is returned when it is not NoError.
        /// </summary>
        internal TzCommandError bllStartObbenixInstance()
        {
            string name = (string)TZ_CI.ds_in.Tables["Instance"].Rows[0][ObbenixInstanceTable.name];
            string validateMessage;
            if (ObbenixInstanceQueryManager.StartInstance(name, out validateMessage))
            {
                if (validateMessage != null)
                {
                    TZ_CI.AddErrorMessage(validateMessage);
                }
            }
            else
            {
                // A failure that comes with no message falls through and reports NoError.
                if (validateMessage != null)
                {
                    TzCommandError result = TZ_CI.AddErrorMessage(validateMessage);
                    if (result != TzCommandError.NoError)
                    {
                        return result;
                    }
                }
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Mirrors bllStartObbenixInstance for stopping the named instance, with the same handling
        /// of messages on success and failure.
        /// </summary>
        internal TzCommandError bllStopObbenixInstance()
        {
            string name = (string)TZ_CI.ds_in.Tables["Instance"].Rows[0][ObbenixInstanceTable.name];
            string validateMessage;
            if (ObbenixInstanceQueryManager.StopInstance(name, out validateMessage))
            {
                if (validateMessage != null)
                {
                    TZ_CI.AddErrorMessage(validateMessage);
                }
            }
            else
            {
                if (validateMessage != null)
                {
                    TzCommandError result = TZ_CI.AddErrorMessage(validateMessage);
                    if (result != TzCommandError.NoError)
                    {
                        return result;
                    }
                }
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Updates alias, auto-start and portable settings of an instance and returns the alias as
        /// EditInstance left it, since it is passed by ref.
        /// </summary>
        internal TzCommandError bllEditObbenixInstance()
        {
            DataTable inTable = TZ_CI.ds_in.Tables["Instance"];
            string name = (string)inTable.Rows[0][ObbenixInstanceType.name];
            string aliasName = (string)inTable.Rows[0][ObbenixInstanceType.aliasName];
            bool autoStart = (bool)inTable.Rows[0][ObbenixInstanceType.autoStart];
            bool portable = (bool)inTable.Rows[0][ObbenixInstanceType.portable];

            string validateMessage;
            TzQueryAttachment setupFile = null;
            string setupFilesPath = string.Empty;
            // In edit mode the setup attachment is optional. Without it setupFilesPath stays empty
            // when it is passed to EditInstance.
            if (portable)
            {
                setupFile = readQuery.Attachments["setup"];
                if (setupFile != null)
                {
                    setupFilesPath = TzTypesSettings.GetTempFileFullPath("setup.exe");
                    File.Move(setupFile.filePath, setupFilesPath);
                }
            }
            // The output table with the alias is built only when EditInstance returns true, so a
            // failed edit returns no table.
            if (ObbenixInstanceQueryManager.EditInstance(name, ref aliasName, autoStart, portable, setupFilesPath, out validateMessage))
            {
                DataTable outTableFrames = ds_out.Tables.Add("Instance");
                outTableFrames.Columns.Add(ObbenixInstanceType.aliasName, typeof(string));
                DataRow newRowFrames = outTableFrames.NewRow();
                newRowFrames[ObbenixInstanceTable.aliasName] = aliasName;
                outTableFrames.Rows.Add(newRowFrames);
                if (validateMessage != null)
                {
                    TZ_CI.AddErrorMessage(validateMessage);
                }
            }
            else
            {
                if (validateMessage != null)
                {
                    TzCommandError result = TZ_CI.AddErrorMessage(validateMessage);
                    if (result != TzCommandError.NoError)
                    {
                        return result;
                    }
                }
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Lists all known instances as rows of an "Instances" table, one row per entry that is an
        /// instance.
        /// </summary>
        internal TzCommandError bllGetObbenixInstances()
        {
            var instances = ObbenixInstanceQueryManager.GetInstances();
            DataTable outTableFrames = ds_out.Tables.Add("Instances");
            outTableFrames.Columns.Add(ObbenixInstanceType.name, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.isInstance, typeof(bool));
            outTableFrames.Columns.Add(ObbenixInstanceType.aliasName, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.isRunning, typeof(bool));
            outTableFrames.Columns.Add(ObbenixInstanceType.autoStart, typeof(bool));
            outTableFrames.Columns.Add(ObbenixInstanceType.serverIP, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.serverPort, typeof(ushort));
            outTableFrames.Columns.Add(ObbenixInstanceType.sysLogin, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.sysPassword, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.sysCertThumbprint, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.allowRemoteConnections, typeof(bool));
            outTableFrames.Columns.Add(ObbenixInstanceType.certThumbprint, typeof(string));
            outTableFrames.Columns.Add(ObbenixInstanceType.onlySSL, typeof(bool));
            outTableFrames.Columns.Add(ObbenixInstanceType.portable, typeof(bool));
            outTableFrames.Columns.Add(ObbenixInstanceType.version, typeof(string));

            foreach (var instance in instances)
            {
                // Entries whose IsInstance is false are skipped, so every row written has
                // isInstance set to true.
                if (!instance.IsInstance)
                {
                    continue;
                }
                DataRow newRowFrames = outTableFrames.NewRow();
                newRowFrames[ObbenixInstanceType.name] = instance.Name;
                newRowFrames[ObbenixInstanceType.isInstance] = instance.IsInstance;
                newRowFrames[ObbenixInstanceType.aliasName] = instance.AliasName;
                newRowFrames[ObbenixInstanceType.isRunning] = instance.IsRunning;
                newRowFrames[ObbenixInstanceType.autoStart] = instance.AutoStart;
                newRowFrames[ObbenixInstanceType.serverIP] = instance.ServerIP;
                newRowFrames[ObbenixInstanceType.serverPort] = instance.ServerPort;
                newRowFrames[ObbenixInstanceType.sysLogin] = instance.SysLogin;
                newRowFrames[ObbenixInstanceType.sysPassword] = instance.SysPassword;
                newRowFrames[ObbenixInstanceType.sysCertThumbprint] = instance.SysCertThumbprint;
                newRowFrames[ObbenixInstanceType.allowRemoteConnections] = instance.AllowRemoteConnections;
                newRowFrames[ObbenixInstanceType.certThumbprint] = instance.CertThumbprint;
                newRowFrames[ObbenixInstanceType.onlySSL] = instance.OnlySSL;
                newRowFrames[ObbenixInstanceType.portable] = instance.Portable;
                newRowFrames[ObbenixInstanceType.version] = instance.Version;

                outTableFrames.Rows.Add(newRowFrames);
            }

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Changes the archive root path and saves it into the current instance settings.
        /// </summary>
        internal TzCommandError bllSetArchivePath()
        {
            //1. fix destination folder
            var currentInstance = Server.Settings.Current;
            var archivePath = (string)ds_in.Tables[TzSettings.TableName].Rows[0][TzSettings.archivePath];

            // ChangeRootPath may replace archivePath through ref, and the value it leaves there is
            // the one saved. On an error nothing is saved.
            TzCommandError res = OnTransactionFileManager.ChangeRootPath(this, ref archivePath);
            if (res != TzCommandError.NoError)
                return res;
            
            currentInstance.ArchivePath = archivePath;
            // OnServerSettingsChanged is passed along with the save of the updated instance
            // settings.
            ServerServiceLocator.SettingsProvider.SaveInstanceSettings(currentInstance, OnServerSettingsChanged);

            return TzCommandError.NoError;
        }

#region SqlFunctions
        /// <summary>
        /// Connects to the SQL Server described by server and fills in its version, locality,
        /// machine name and backup directory. It then brings sqlHelper.dbCache in line with the
        /// databases that server lists. Errors are returned in the CommandErrorMessage rather than
        /// thrown.
        /// </summary>
        internal async Task<CommandErrorMessage> CheckSqlInstanceAsync(TzSQLHelper sqlHelper, ObbenixSQLServer server)
        {
            var result = new CommandErrorMessage();
            // Databases found on this server during the run. The finally block uses this list to
            // mark them in the instance settings when the run ends in error.
            var affectedDatabases = new List<ObbenixDB>();
            try
            {
                TzServer.LogMessage("TzNetClient.CheckSqlInstanceAsync", $"[ {server.Name} ] : ...");

                var settings = Server.Settings.Current;

                // Starts with every cached database ID for this instance. IDs still in the set
                // after the listing belong to databases that are gone. The comparison ignores
                // case.
                var inactiveDBs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                var masterDB = new ObbenixDB { Instance = server.Name, Login = server.Login, Password = server.Password, SSPI = server.SSPI };
                using (var manager = ServerServiceLocator.CreateSqlManager())
                {
                    manager.GetSqlVersion = true;
                    var err = await manager.ConnectAsync(masterDB.Instance, masterDB.SSPI, masterDB.Login, masterDB.Password);
                    // The raw connection error is stored first, so result.Message is already
                    // non-empty when the connection fails.
                    result.Message = err;
                    if (err != null)
                    {
                        err = TzLocalization.CreateText(260028, "Cannot create connection to SQL Server. {x}{0}", err);
                        // The error code separates a rejected login from an unreachable or
                        // misnamed instance, using the manager's IsLoginFailed flag.
                        result.Error = manager.IsLoginFailed ? TzCommandError.SqlLoginFailedCheckLoginPassword : TzCommandError.CannotConnectToSqlServerCheckSqlInstanceName;
                        return result;
                    }

                    // The server is added to the cache only after a successful connection.
                    sqlHelper.serverCache.Add(server);
                    
                    //update BackupDirectory
                    ObbenixSQLServer settingsServer = InstanceSettings.DBSettings.GetServerByAlias(server.Alias);
                    // The settings copy of the server is looked up by alias. A different backup
                    // directory there marks the settings as changed before the new value is
                    // stored.
                    if (settingsServer != null && settingsServer.BackupDirectory != manager.BackupDirectory)
                    {
                        SetSettingsChanged();

                        settingsServer.BackupDirectory = manager.BackupDirectory;
                    }

                    server.IsMsSQL = manager.IsMsSQL;
                    server.SqlVersion = manager.SqlVersionString;
                    server.IsLocal = manager.isLocal;
                    server.ComputerName = manager.MachineName;
                    server.BackupDirectory = manager.BackupDirectory;
                    // BackupPath defaults to the server's backup directory only when it is empty,
                    // so a path already set is kept.
                    if (string.IsNullOrEmpty(server.BackupPath))
                    {
                        server.BackupPath = server.BackupDirectory;
                    }
                    TzServer.LogMessage("TzNetClient.CheckSqlInstanceAsync", server.SqlVersion ?? "");

                    // Passes obbenixOnly false when listing, and the listing is copied into a new
                    // list before the cache is updated.
                    var dbs = new List<string>(await manager.ListInstalledDatabasesAsync(obbenixOnly: false));

                    foreach (var id in sqlHelper.dbCache.GetDatabasesByInstance(masterDB.Instance).Select(x => x.ID))
                    {
                        inactiveDBs.Add(id);
                    }


                    foreach (var db in dbs)
                    {
                        // Each listed database is built from masterDB, so it shares that server's
                        // instance name and credentials.
                        var database = new ObbenixDB(masterDB, false, false);
                        database.IsLocal = server.IsLocal;
                        database.Database = db;
                        if (!sqlHelper.dbCache.Contains(database.ID))
                        {
                            sqlHelper.dbCache.Add(database);
                        }
                        affectedDatabases.Add(database);
                        // A database that is still on the server is removed from the inactive set.
                        // For example, cache {A, B} and server {B, C} adds C to the cache and
                        // leaves A to be removed.
                        if (inactiveDBs.Contains(database.ID))
                        {
                            inactiveDBs.Remove(database.ID);
                        }
                    }

                    await manager.DisconnectAsync();
                }

                // databases no longer present on the SQL server are removed from the cache
                if (inactiveDBs.Count > 0)
                {
                    foreach (var id in inactiveDBs)
                    {
                        sqlHelper.dbCache.Remove(id);
                    }
                }
            }
            catch (Exception ex)
            {
                // An error code that was already set is kept, and only an unclassified exception
                // becomes ObbenixFAError. The finally block still runs after this return.
                if (result.Error == TzCommandError.NoError) result.Error = TzCommandError.ObbenixFAError;
                result.Message = TzLocalization.CreateText(260025, "Internal Exception: {x}{0}", ex.Message);
                return result;
            }
            finally
            {
                // Makes sure every failing result has readable text by falling back to the
                // standard message for its error code.
                if (string.IsNullOrEmpty(result.Message) && result.Error != TzCommandError.NoError)
                    result.Message = TzErrorProvider.ErrorMessage(result.Error);
                var resMsg = result.Error == TzCommandError.NoError ? "OK" : result.Message;
                // Only a failed run marks databases. Settings entries already flagged inactive
                // keep their earlier error and message.
                if (result.Error != TzCommandError.NoError)
                {
                    foreach (var db in affectedDatabases)
                    {
                        var tmp = InstanceSettings.DBSettings.GetDB(db.ID);
                        if (tmp != null && !tmp.IsInactive)
                        {
                            tmp.Error = result.Error;
                            tmp.Message = resMsg;
                            // Inside this branch the error is never NoError, so this sets each
                            // matched database to inactive.
                            tmp.IsInactive = result.Error != TzCommandError.NoError;
                        }
                    }
                }
                // The outcome is logged for every run, as "OK" on success or as the message on
                // failure.
                TzServer.LogMessage("TzNetClient.CheckSqlInstanceAsync", $"[ {server.Name} ] : {resMsg}");
            }
            return result;
        }
#endregion
    }
}

/*
 * Command handlers on a partial network client class: each reads its arguments from the first row
 * of a named table in ds_in, acts on licenses, user accounts, certificates, templates or server
 * state, and replies by adding tables to the output through AddOutTable or ds_out. Most handlers
 * validate their input table with CheckOnInputValues first and return the first non-zero
 * TzCommandError they meet, so later steps run only after earlier ones succeed. License changes go
 * through ServiceLocator.LicenseServer.LicenseInstance, user data through sqlHelper and
 * TzDBManager, and certificates through the LocalMachine personal X509 store. The mobile-device
 * handlers change the license's device list first and write the user's computerName and
 * installCode only after that succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

using IxtaVik;
using TelbeNix;
using JalraRex.ObbenixApplicationServices;
using Obbenix.Fa.Legacy.Types.Shared.License;
using Obbenix.Fa.Legacy.Types.Shared.Utils;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Network;
using Obbenix.Fa.Legacy.Types.Shared.ErrorHandling;
using JalraRex.MasterDB;

namespace JalraRex
{
    public partial class TzNetClient : INetClient
    {
        /// <summary>
        /// Clears a company name from the user group of accounts in every database, then deletes
        /// that company's license. A database that still holds a non-mobile system login in the
        /// group stops the command with CannotDeleteCompany. The name is trimmed and lower-cased
        /// before it is used, both for the license file lookup and as the group value in the
        /// queries.
        /// </summary>
        internal TzCommandError DeleteCompanyLicense()
        {
            TzCommandError err;
            if ((err = CheckOnInputValues(ds_in, "LicenseInfo", 1, "companyName", "System.String", -1)) != 0)
            {
                return err;
            }
        
            string fileName;

            string companyName = ds_in.Tables["LicenseInfo"].Rows[0]["companyName"].ToString().Trim().ToLower();
            fileName = TzLicenseManager.GetFileNameByGroup(companyName);

            // The main client license cannot be removed this way. The comparison trims and
            // lower-cases the resolved file name, so "License.LIC " also matches.
            if ("license.lic" == fileName.ToLower().Trim())
            {
                return TzCommandError.CannotRemoveMainClientLicense;
            }

            // The value is discarded; only the property getter runs.
            _ = ServiceLocator.LicenseServer.LicenseInstance;

            var dbs = sqlHelper.GetDatabases();
            
            // Each database is checked and then updated before the next one is opened. An error in
            // a later database therefore returns after earlier databases have already had the
            // group cleared, and the license file is not removed.
            foreach (ObbenixDB db in dbs)
            {
                // Initialize a connection to the database
                if ((err = sqlHelper.InitSQL(db, null, true, null, false, false, true, default, true,default,null,false)) != 0)
                    return err;
                
                //проверка наличия системных пользователей в группе
                var tbz = new TzDBManager(this);
                // Only system logins that are not mobile users are counted. Ordinary users and
                // mobile system users in the group do not block deletion.
                tbz.Table = TzTable.UserAccount;
                tbz.Criteria.Add(TzUserAccountFilter.UserGroup, TzSQLOperator.EQ, companyName);
                tbz.Criteria.Add(TzUserAccountFilter.IsSysLogin, TzSQLOperator.EQ, true);
                tbz.Criteria.Add(TzUserAccountFilter.isMobileUser, TzSQLOperator.EQ, false);
                
                if ((err = tbz.dbCount(out var count)) != 0)
                    return err;
                
                if (count > 0)
                {
                    return TzCommandError.CannotDeleteCompany;
                }
                
                //очистка группы у пользователей
                tbz.Table = TzTable.UserAccount;
                // The group is set to an empty string. UpdFlt is built from Empty plus UserGroup,
                // so the update writes only the group column.
                tbz.DataRow[TzUserAccountFilter.UserGroup].Value = String.Empty;
                tbz.UpdFlt = tbz.UpdFlt.Empty | TzUserAccountFilter.UserGroup;
                tbz.Criteria.Add(TzUserAccountFilter.UserGroup, TzSQLOperator.EQ, companyName);
                
                if ((err = tbz.dbUpdate()) != 0)
                    return err;
            }

            //завершение работы с базами
            if ((err = sqlHelper.DoneSQL(err, false)) != 0)
            {
                return err;
            }
            
            // Runs only after every database has been processed and DoneSQL has returned zero.
            TzLicenseManager.RemoveCompanyLicense(companyName);

            // err is zero here, because every failure above has already returned.
            return err;
        }

        /// <summary>
        /// Imports an emergency code into the loaded license and returns the resulting license XML
        /// as a one-row LicenseInfo table.
        /// </summary>
        internal TzCommandError SetEmergencyCode()
        {
            TzCommandError err;
            if ((err = CheckOnInputValues(ds_in, "LicenseInfo", 1, "emergencyCode", "System.String", -1)) != 0)
            {
                return err;
            }

            // With no license loaded there is nothing to import into, so the command stops before
            // reading the code.
            if (ServiceLocator.LicenseServer.Status == TzLicenseStatus.LicenseNotFound)
            {
                return TzCommandError.LicenseIsNull;
            }

            String emergencyCode = (ds_in.Tables["LicenseInfo"].Rows[0]["emergencyCode"].ToString());

            // Any non-zero result from the import is reported as LicenseUnableTogetData, and no
            // output table is added.
            if (ServiceLocator.LicenseServer.LicenseInstance.ImportEmergency(emergencyCode) != 0)
            {
                return TzCommandError.LicenseUnableTogetData;
            }

            DataTable license;
            license = new("LicenseInfo");
            license.Columns.Add("licenseXML", typeof(String));

            DataRow dr = license.NewRow();
            license.Rows.Add(dr);

            // The XML is read after the import, so it reflects the imported code.
            dr["licenseXML"] = ServiceLocator.LicenseServer.LicenseInstance.LicenseXML;

            AddOutTable(license);

            return err;
        }
        
        /// <summary>
        /// Binds a mobile device, identified by computer name and install code, to a user. The
        /// device is registered in the license first and then stored on the user's account, which
        /// is marked as a mobile user.
        /// </summary>
        internal TzCommandError AddMobileDevice()
        {
            TzCommandError err;
            if ((err = CheckOnInputValues(ds_in, "LicenseInfo", 1, 
                    "installCode", "System.String", -1,
                    "computername", "System.String", -1,
                    "login", "System.String", -1
                )) != 0)
            {
                return err;
            }
        
            
            // Normalises the install code by trimming, removing dashes and upper-casing it. For
            // example, " ab-12-cd " becomes "AB12CD", so the same code compares equal however it
            // was typed. The login below is cast directly and is not trimmed.
            string installCode = ds_in.Tables["LicenseInfo"].Rows[0]["installCode"].ToString().Trim().Replace("-", string.Empty).ToUpper();
            string computername = ds_in.Tables["LicenseInfo"].Rows[0]["computername"].ToString().Trim();
            string login = (string)ds_in.Tables["LicenseInfo"].Rows[0]["login"];
            
            // A blank install code or computer name is reported as UserNotFound.
            if (installCode == string.Empty || computername == string.Empty)
            {
                return TzCommandError.UserNotFound;
            }
            
            var user = sqlHelper.FindUser(login, null);
            if (user == null)
            {
                return TzCommandError.UserNotFound;
            }

            // && binds tighter than ||, so each stored field is checked on its own. The command is
            // refused only when a stored non-empty value differs from the new one. Stored "PC1"
            // with an empty code and new "PC1"/"X" passes; stored "PC1" with new "PC2" fails, so
            // re-registering the same device is allowed.
            if (user.computerName != string.Empty && user.computerName != computername || user.installCode != string.Empty && user.installCode != installCode)
            {
                return TzCommandError.UserAlreadyHasMobileDevice;
            }

            // Init must succeed before AddMobilityDevice. If either call fails, the result is
            // MobilityDeviceError and the user account is left unchanged.
            if (ServiceLocator.LicenseServer.LicenseInstance.Init() != 0)
            {
                return TzCommandError.MobilityDeviceError;
            }
            
            if (ServiceLocator.LicenseServer.LicenseInstance.AddMobilityDevice(computername, installCode) != 0)
            {
                return TzCommandError.MobilityDeviceError;
            }

            user.computerName = computername;
            user.installCode = installCode;
            user.isMobileUser = true;
            // The user is saved only after the license has accepted the device.
            sqlHelper.UserService.SaveUser(user);
           
            // When callers register their own device, the refreshed license file text is returned
            // in a LicenseFile table added straight to ds_out.
            if (login == Login)
            {
                DataTable license;
                license = ds_out.Tables.Add("LicenseFile");
                license.Columns.Add("fileText", typeof(String));

                DataRow dr = license.NewRow();
                dr["fileText"] = TzLicenseFileHelper.GetLicenseFile();
                license.Rows.Add(dr);
            }

            return err;
        }

        /// <summary>
        /// Unbinds a mobile device, given either by a login or by a computername plus
        /// installationcode pair. A valid login input takes precedence over the pair.
        /// </summary>
        internal TzCommandError RemoveMobileDevice()
        {
            string login = String.Empty;
            string computername = String.Empty;
            string installationcode = String.Empty;
            
            TzCommandError err;
            
            // If the login column fails validation, the pair is validated instead. The error from
            // that second check is the one returned.
            if ((err = CheckOnInputValues(ds_in, "LicenseInfo", 1, 
                    "login", "System.String", -1
                )) != 0)
            {
                if ((err = CheckOnInputValues(ds_in, "LicenseInfo", 1, 
                        "computername", "System.String", -1,
                        "installationcode", "System.String", -1
                    )) != 0)
                {
                    return err;
                }
                computername = ds_in.Tables["LicenseInfo"].Rows[0]["computername"].ToString().Trim();
                installationcode = ds_in.Tables["LicenseInfo"].Rows[0]["installationcode"].ToString().Trim();
            }
            else
            {
                login = (string)ds_in.Tables["LicenseInfo"].Rows[0]["login"];
            }
        
            UserAccount user = null;
            new TzDBManager(this);
            // A login input leads to a lookup of the user and then of the user's stored device.
            // Otherwise the device pair is used to look up the user.
            if (!String.IsNullOrEmpty(login))
            {
                user = sqlHelper.FindUser(login, null);
                if (user == null)
                {
                    return TzCommandError.UserNotFound;
                }

                // Having either field empty counts as having no device.
                if (user.computerName == String.Empty || user.installCode == String.Empty)
                {
                    return TzCommandError.UserHasNotMobileDevice;
                }

                computername = user.computerName;
                installationcode = user.installCode;
            }
            else
            {
                // Matches both values exactly with ordinal comparison. No match gives null, and
                // the device is still removed from the license. More than one match makes
                // SingleOrDefault throw InvalidOperationException.
                user = sqlHelper.UserAccounts.SingleOrDefault(u =>
                    String.CompareOrdinal(u.computerName, computername) == 0 &&
                    String.CompareOrdinal(u.installCode, installationcode) == 0);
            }

            if (ServiceLocator.LicenseServer.LicenseInstance.Init() != 0)
            {
                return TzCommandError.MobilityDeviceError;
            }
            
            // The license is changed before the user, so a license failure leaves the account
            // untouched.
            if (ServiceLocator.LicenseServer.LicenseInstance.RemoveMobilityDevice(computername, installationcode) != 0)
            {
                return TzCommandError.MobilityDeviceError;
            }
          
            // The account fields are cleared only when a user was found and the license removal
            // succeeded.
            if (user != null)
            {
                user.computerName = string.Empty;
                user.installCode = string.Empty;
                user.isMobileUser = false;
                sqlHelper.UserService.SaveUser(user);
            }

            return err;
        }

        /// <summary>
        /// Returns two tables. One exports all cached user accounts with a chosen set of columns;
        /// the other is the license's mobile client list extended with the login of the user
        /// holding each device.
        /// </summary>
        internal TzCommandError GetMobileUsers()
        {
            //получение мобильных пользователей
            DataTable licMobileUserTable = ServiceLocator.LicenseServer.LicenseInstance.GetMobileClientsList();
            // Adds the login column to the table returned by the license, which is filled in per
            // row below.
            licMobileUserTable.Columns.Add("login", typeof(string));

            //установка имени мобильного пользователя
            foreach (DataRow dr in licMobileUserTable.Rows)
            {
                // A device row matches a user by ordinal equality of both computername and
                // installationcode. The first match supplies the login, and a row with no match
                // gets an empty login.
                var user = sqlHelper.UserAccounts.Where(u =>
                        string.CompareOrdinal(u.computerName, dr["computername"].ToString()) == 0 &&
                        string.CompareOrdinal(u.installCode, dr["installationcode"].ToString()) == 0).ToList();
                if (user.Count > 0)
                {
                    dr["login"] = user[0].login;
                }
                else
                {
                    dr["login"] = string.Empty;
                }
            }
            
            #region replacing current columns with actual columns

            TzDataTable dt = new TzDataTable(TzTable.UserAccount);
            foreach (var user in sqlHelper.UserAccounts)
            {
                // Sets userID to 0 on each account object from sqlHelper.UserAccounts before its
                // row is added to the export table.
                user.userID = 0;
                dt.Rows.Add(user.Row);
            }
            
            // Starts from all primary fields plus the group reference, login and full name. The
            // XOR toggles each listed field, so any of them already in the filter is dropped from
            // the exported table.
            TzFilter expFilter = dt.TableInfo.FilterPrimary.All | TzUserAccountFrnFilter.RefFromUserGroupTable |
                                 TzUserAccountFilter.LoginName | TzUserAccountFilter.FullName;
            expFilter ^= TzFilter.EmptyFilter | TzUserAccountFilter.MsDomain | TzUserAccountFilter.PasswordHash |
                         TzUserAccountFilter.MsPassword | TzUserAccountFilter.SecPlexUserAlias;
            
            AddOutTable(dt.Export(expFilter));

            #endregion

            //отправка мобильных пользователей
            AddOutTable(licMobileUserTable);

            // Returns 0 in every case; the license list call is not checked for an error.
            return 0;
        }

        /// <summary>
        /// Returns the full certificate list from GetCertList with no input needed.
        /// </summary>
        internal TzCommandError GetCertificateList()
        {
            AddOutTable(GetCertList());
            return TzCommandError.NoError;
        }
        
        /// <summary>
        /// Finds the named instance's stored thumbprint in the LocalMachine personal store and
        /// returns the raw bytes of the first matching certificate as a one-row table.
        /// </summary>
        internal TzCommandError GetCertificate()
        {
            string certThumbprint;
            TzCommandError err;
            if ((err = CheckOnInputValues(TZ_CI.ds_in, "Certificate", 1, "instance", "System.String", -1)) != 0)
            {
                return err;
            }
            
            string instanceName = ds_in.Tables["Certificate"].Rows[0]["instance"].ToString();
            
            var instance = Server.Settings.GetInstanceByName(instanceName);
            certThumbprint = instance.CertThumbprint;
            
            X509Store store = new X509Store(StoreName.My,StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            // validOnly is false, so expired or untrusted certificates are also found.
            X509Certificate2Collection certificates = store.Certificates.Find(X509FindType.FindByThumbprint, certThumbprint, false);
            store.Close();
            // When no certificate in the store has that thumbprint, the command reports
            // CertificateReadError and adds no output.
            if (certificates.Count == 0)
            {
                return TzCommandError.CertificateReadError;
            }
            DataTable dt = new ("Certificate");
            dt.Columns.Add("rawData", typeof(byte[]));
            dt.Rows.Add(certificates[0].RawData);
            AddOutTable(dt);
            return TzCommandError.NoError;
        }
        
        /// <summary>
        /// Stores a TLS certificate thumbprint on the named instance and saves that instance's
        /// settings. An empty thumbprint clears the certificate and turns OnlySSL off; a non-empty
        /// one must pass ObbenixSslStream.CheckCertificate before anything is saved.
        /// </summary>
        internal TzCommandError SetCertificate()
        {
            TzCommandError err;
            if ((err = CheckOnInputValues(TZ_CI.ds_in, "Certificate", 1, "thumbPrint", "System.String", -1, "instance", "System.String", -1)) != 0)
            {
                return err;
            }
            string certThumbprint = ds_in.Tables["Certificate"].Rows[0]["thumbPrint"].ToString();
            string instanceName = ds_in.Tables["Certificate"].Rows[0]["instance"].ToString();
            
            var instance = Server.Settings.GetInstanceByName(instanceName);
            // The value is assigned before the check. If the check fails, the method returns
            // before SaveInstanceSettings, although the instance object already holds the new
            // thumbprint.
            instance.CertThumbprint = certThumbprint;
            if (string.IsNullOrEmpty(certThumbprint))
            {
                instance.OnlySSL = false;
            }
            else
            {
                X509Certificate2 certificate;
                if ((err = ObbenixSslStream.CheckCertificate(certThumbprint, out certificate)) != 0)
                {
                    return err;
                }
            }
            // OnServerSettingsChanged is passed to the provider as the callback for the saved
            // settings.
            ServerServiceLocator.SettingsProvider.SaveInstanceSettings(instance, OnServerSettingsChanged);
            return TzCommandError.NoError;
        }

        
        /// <summary>
        /// Same lookup as GetCertificate, but it reads the instance's RestCertThumbprint instead of
        /// CertThumbprint.
        /// </summary>
        internal TzCommandError GetRestCertificate()
        {
            string restCertThumbprint;
            TzCommandError err;
            if ((err = CheckOnInputValues(TZ_CI.ds_in, "Certificate", 1, "instance", "System.String", -1)) != 0)
            {
                return err;
            }
            
            string instanceName = ds_in.Tables["Certificate"].Rows[0]["instance"].ToString();
            
            var instance = Server.Settings.GetInstanceByName(instanceName);
            restCertThumbprint = instance.RestCertThumbprint;
            
            X509Store store = new X509Store(StoreName.My,StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certificates = store.Certificates.Find(X509FindType.FindByThumbprint, restCertThumbprint, false);
            store.Close();
            if (certificates.Count == 0)
            {
                return TzCommandError.CertificateReadError;
            }
            DataTable dt = new ("Certificate");
            dt.Columns.Add("rawData", typeof(byte[]));
            dt.Rows.Add(certificates[0].RawData);
            AddOutTable(dt);
            return TzCommandError.NoError;
        }
        
        /// <summary>
        /// Sets the REST certificate thumbprint and saves the settings. An empty value skips the
        /// certificate check and clears the thumbprint.
        /// </summary>
        internal TzCommandError SetRestCertificate()
        {
            TzCommandError err;
            if ((err = CheckOnInputValues(TZ_CI.ds_in, "Certificate", 1, "thumbPrint", "System.String", -1)) != 0)
            {
                return err;
            }
            string restCertThumbprint = ds_in.Tables["Certificate"].Rows[0]["thumbPrint"].ToString();
            
            if (!string.IsNullOrEmpty(restCertThumbprint))
            {
                X509Certificate2 certificate;
                if ((err = ObbenixSslStream.CheckCertificate(restCertThumbprint, out certificate)) != 0)
                {
                    return err;
                }
            }
            
            // The client sends no instance, so the thumbprint goes to this server's own instance.
            InstanceSettings.RestCertThumbprint = restCertThumbprint;
            // The setting is saved only after a non-empty thumbprint has passed CheckCertificate.
            ServerServiceLocator.SettingsProvider.SaveInstanceSettings(InstanceSettings, OnServerSettingsChanged);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Imports every certificate from the uploaded file, opened with the given password, into
        /// the LocalMachine personal store, then returns the refreshed certificate list.
        /// </summary>
        internal TzCommandError ImportCertificate()
        {
            TzCommandError err;
            if ((err = CheckOnInputValues(TZ_CI.ds_in, "Certificate", 1, "password", "System.String", -1)) != 0)
            {
                return err;
            }
            string password = ds_in.Tables["Certificate"].Rows[0]["password"].ToString();
            // The file comes from the query attachment keyed "certificate", not from ds_in.
            TzQueryAttachment Attachment = readQuery.Attachments["certificate"];
            X509Certificate2Collection certificates = new X509Certificate2Collection();
            // MachineKeySet stores private keys in the machine key store, as the LocalMachine
            // store needs. PersistKeySet keeps those keys after the collection is released. Errors
            // from Import propagate as exceptions rather than TzCommandError values.
            certificates.Import(Attachment.filePath, password, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
            
            X509Store store = new X509Store(StoreName.My,StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            
            foreach (var cert in certificates)
            {
                store.Add(cert);
            }
            
            store.Close();
            AddOutTable(GetCertList());
            return TzCommandError.NoError;
        }
        
        /// <summary>
        /// Builds a table of thumbprint, hasPrivateKey and rawData for every certificate in the
        /// LocalMachine personal store, ordered by X509Certificate2Comparer.
        /// </summary>
        private DataTable GetCertList()
        {
            DataTable dt = new ("Certificate");
            // No type is given, so DataTable makes this a string column.
            dt.Columns.Add("thumbprint");
            dt.Columns.Add("hasPrivateKey", typeof(bool));
            dt.Columns.Add("rawData", typeof(byte[]));
            List<X509Certificate2> certificates = new List<X509Certificate2>();

            X509Store store = new X509Store(StoreName.My,StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            foreach (var certificate in store.Certificates)
            {
                certificates.Add(certificate);
            }
            
            // The store certificates are first copied into a list so they can be sorted before
            // rows are added.
            certificates.Sort(new X509Certificate2Comparer());
            foreach (var certificate in certificates)
            {
                dt.Rows.Add(certificate.Thumbprint, certificate.HasPrivateKey, certificate.RawData);    
            }
            
            store.Close();
            return dt;
        }

        /// <summary>
        /// For each database, selects the clients the caller may use for the given template
        /// direction, plus the stored templates of that type, and appends both tables to ds_out,
        /// one pair per database.
        /// </summary>
        private TzCommandError GetClientList(TzTemplateSettingsType templateType)
        {
            var instances = InstanceSettings.GetDatabases(true, false, false);
            foreach (ObbenixDB instance in instances)
            {
                DataTable dt = null;
                if ((err = sqlHelper.InitSQL(instance, null, true, false, false, false, true, null, true, true, null,false,null)) != TzCommandError.NoError)
                {
                    return err;
                }

                var dbManager = new TzDBManager(this);
                List<int> clientFIDs = new List<int>();
                // System logins see every client. Other users see only clients whose access rights
                // string grants the matching area.
                if (!this.IsSysLogin)
                {
                    DataTable sarDt = null;
                    dbManager.Table = TzTable.UserClients;
                    dbManager.SelFlt = dbManager.SelFlt.Empty | TzUserClientFilter.sar;
                    dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzUserClientFrnFilter.SAR;
                    dbManager.Criteria.Add(TzUserClientFilter.UserFID, TzSQLOperator.EQ, this.UserID, true);
                    err = dbManager.dbSelect(out sarDt);
                    if (err != TzCommandError.NoError)
                    {
                        return err;
                    }

                    // Caches one SaR per distinct rights string, so rows that share a string parse
                    // it only once.
                    var saRs = new Dictionary<string, SaR>();
                    foreach (DataRow dr in sarDt.Rows)
                    {
                        string sar = dr["sar"].ToString();
                        SaR saR;
                        if (saRs.ContainsKey(sar))
                        {
                            saR = saRs[sar];
                        }
                        else
                        {
                            saR = new SaR(sar);
                            saRs.Add(sar, saR);
                        }

                        // Import templates require IMPORT access and export templates require
                        // EXPORT access. Any other template type adds no client.
                        if (((templateType == TzTemplateSettingsType.ImportSettings) &&
                             saR.Access(TzAccessArea.IMPORT, TzAccessMethod.AccessAllowed)) ||
                            ((templateType == TzTemplateSettingsType.ExportSettings) &&
                             saR.Access(TzAccessArea.EXPORT, TzAccessMethod.AccessAllowed)))
                        {
                            clientFIDs.Add((int)dr["clientFID"]);
                        }
                    }
                }

                dbManager.Table = TzTable.Client;
                dbManager.SelFlt = dbManager.SelFlt.All;
                if (!this.IsSysLogin)
                {
                    // Non-system users are limited to the collected IDs; with no rights found, the
                    // list is empty.
                    dbManager.Criteria.Add(TzClientFilter.ID, TzSQLOperator.In, clientFIDs, true);
                }

                dbManager.Order.Add(TzClientFilter.ClientName);
                err = dbManager.dbSelect(out dt);
                if (err != TzCommandError.NoError)
                {
                    return err;
                }

                DataTable dtTs = null;
                dbManager.Table = TzTable.TemplateSettings;
                dbManager.SelFlt = dbManager.SelFlt.Empty | TzTemplateSettingsFilter.ID | TzTemplateSettingsFilter.Body;
                dbManager.Criteria.Add(TzTemplateSettingsFilter.Type, TzSQLOperator.EQ, (int)templateType, true);
                err = dbManager.dbSelect(out dtTs);
                if (err != TzCommandError.NoError)
                {
                    return err;
                }

                AddOutTable(dt, ds_out, false);
                AddOutTable(dtTs, ds_out, false);
            }

            return err;
        }

        /// <summary>
        /// Finds a stored template of the given type by name. The result is NoError with template
        /// left null when the name is empty or no template matches.
        /// </summary>
        private TzCommandError GetTemplate<T>(TzTemplateSettingsType templateType, out T template) where T : TzTemplateSettings
        {
            template = null;
            TzCommandError err;
            
            #region Read input parameters

            if ((err = CheckOnInputValues(ds_in, "TemplateSettings", 1, "name", "System.String", -1)) != 0)
            {
                return err;
            }

            string settingsName = ds_in.Tables["TemplateSettings"].Rows[0]["name"].ToString();
            
            #endregion
            
            if (settingsName != string.Empty)
            {
                #region Read and check template list

                DataTable templatesTable = null;
                var dbManager = new TzDBManager(this);
                dbManager.Table = TzTable.TemplateSettings;
                dbManager.SelFlt = dbManager.SelFlt.Empty | TzTemplateSettingsFilter.Body;
                dbManager.Criteria.Add(TzTemplateSettingsFilter.Type, TzSQLOperator.EQ, (int)templateType, true);
                err = dbManager.dbSelect(out templatesTable);
                if (err != TzCommandError.NoError)
                {
                    return err;
                }

                foreach(DataRow row in templatesTable.Rows)
                {
                    TzTemplateSettings tmpTemplate = null;
                    // ExportSettings yields TzExportSettings and every other type yields
                    // TzImportSettings. Casting to T throws InvalidCastException when T does not
                    // match that class.
                    if (templateType == TzTemplateSettingsType.ExportSettings)
                    {
                        tmpTemplate = new TzExportSettings();
                    }
                    else
                    {
                        tmpTemplate = new TzImportSettings();
                    }
                    TzConfigManager.Deserialize(tmpTemplate, row["body"].ToString());
                    // The names are trimmed and lower-cased, so " Daily " matches "daily". The
                    // first matching row wins.
                    if (tmpTemplate.Name.Trim().ToLower() == settingsName.Trim().ToLower())
                    {
                        template = (T)tmpTemplate;
                        return TzCommandError.NoError;
                    }
                }
                #endregion
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Builds a one-row SAR table holding the session's rights string and an array of the
        /// permission values for the current login.
        /// </summary>
        internal DataTable GetSarTable()
        {
            DataTable SARTable = new DataTable("SAR");
            SARTable.Columns.Add("SAR", typeof(string));
            SARTable.Columns.Add("Permissions", typeof(string[]));

            DataRow SARRow = SARTable.NewRow();
            SARRow["SAR"] = SAR.SarToString();
            SARRow["Permissions"] =
                JalraRex.Utils.Helpers.PermissionHelper
                    .GetPermissions(sqlHelper.UserService, Login, CancellationToken.None)
                    .Select(p => p.Value).ToArray();

            SARTable.Rows.Add(SARRow);
            return SARTable;
        }

        /// <summary>
        /// Sets the current user's localization language. The new id is saved on the account,
        /// changed data is returned, and the session's LocLanguageID is updated.
        /// </summary>
        internal TzCommandError bllSetLocalizationLanguage(DataSet ds_in, DataSet ds_out)
        {
            TzDBManager dbm = new TzDBManager(this);

            TzCommandError err = TzCommandError.NoError;

            if ((err = CheckOnInputValues(ds_in, "Global", 1, "currLocLanguageFID", typeof(int))) != 0)
            {
                return err;
            }
            
            int currLocLanguageFID = (int)ds_in.Tables["Global"].Rows[0]["currLocLanguageFID"];

            //проверка на существующий язык локализации
            if (LocLanguage.FindById(currLocLanguageFID) == null)
            {
                return TzCommandError.BadArgument;
            }

            var currentUserAccount = this.sqlHelper.UserService.GetUser(this.Login, false, true);
            currentUserAccount.currLocLanguageFID = currLocLanguageFID;
            // The filter limits the save to the CurrLocLanguageFID field.
            err = sqlHelper.UserService.SaveUser(currentUserAccount, TzFilter.EmptyFilter | TzUserAccountFilter.CurrLocLanguageFID, false);

            if (err != TzCommandError.NoError)
            {
                return err;
            }
            
            DataTable dtDataChanged = null;

            // With a real UserID, the row is also updated through TzDBManager, which returns the
            // changed data. With UserID -1, the changed data is exported from the in-memory
            // account instead.
            if (UserID != -1)
            {
                dbm.Table = TzTable.UserAccount;
                dbm.SelFlt = dbm.SelFlt.Empty | TzUserAccountFilter.CurrLocLanguageFID;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzUserAccountFilter.CurrLocLanguageFID;
                dbm.DataRow[TzUserAccountFilter.CurrLocLanguageFID].Value = currLocLanguageFID;
                dbm.Criteria.Add(TzUserAccountFilter.ID, TzSQLOperator.EQ, UserID, true);
            
                if ((err = dbm.dbUpdate(out dtDataChanged)) != 0)
                {
                    return err;
                }
            }
            else
            {
                dtDataChanged = currentUserAccount.Row.ExportToDataTable(TzFilter.EmptyFilter |
                                                                         TzUserAccountFilter
                                                                             .CurrLocLanguageFID);
            }

            // The session value changes only after every save above has succeeded.
            LocLanguageID = currLocLanguageFID;

            AddOutTable(dtDataChanged);

            return err;
        }

        /// <summary>
        /// Switches the session to the current client's fiscal year that contains the given date.
        /// The date is taken at midnight, and both bounds are inclusive.
        /// </summary>
        internal TzCommandError UseFiscalYearOf(DateOnly date)
        {
            var day = date.ToDateTime(TimeOnly.MinValue);

            var actual = sqlHelper.ClientCache.FiscalYears.FirstOrDefault(fy =>
                fy[TzFiscalYearFrnFilter.RefClientGUID].GuidValue == ClientGUID &&
                fy[TzFiscalYearFilter.fromDate].DateValue <= day && fy[TzFiscalYearFilter.toDate].DateValue >= day);

            // No fiscal year of this client covers the day, so the result is FiscalYearNotFound.
            if (actual == null)
            {
                return TzCommandError.FiscalYearNotFound;
            }

            // Already in that year, so nothing is reset.
            if (actual.ID == FiscalYearID)
            {
                return TzCommandError.NoError;
            }

            // CurrentView is cleared and the new FiscalYearID is set before SetPreviousFiscalYear
            // runs, and its result is returned.
            CurrentView = null;
            FiscalYearID = actual.ID;
            return SetPreviousFiscalYear();
        }

        /// <summary>
        /// Returns a one-row ServerState table holding the server's IsRunning and IsInitServer
        /// flags.
        /// </summary>
        internal TzCommandError bllGetState()
        {
            TzCommandError err = TzCommandError.NoError;

            DataTable dt = new DataTable("ServerState");
            dt.Columns.Add("state", typeof(bool));
            dt.Columns.Add("isInitServer", typeof(bool));

            DataRow dr = dt.NewRow();
            dr["isInitServer"] = Server.IsInitServer;
            dr["state"] = Server.IsRunning;
            dt.Rows.Add(dr);

            AddOutTable(dt);

            return err;
        }

        /// <summary>
        /// Starts or stops the server according to the boolean "state" in the first ServerState
        /// row. Table, row count and column are each checked by hand, with a specific error for
        /// each.
        /// </summary>
        internal TzCommandError bllSetState()
        {
            TzCommandError err = TzCommandError.NoError;

            if (!ds_in.Tables.Contains("ServerState"))
            {
                return ErrorHelper.InvalidInputTableName("ServerState");
            }

            DataTable dt = ds_in.Tables["ServerState"];

            if (dt.Rows.Count == 0)
            {
                return ErrorHelper.InvalidInputRowsCount(dt, 1);
            }

            if (!dt.Columns.Contains("state"))
            {
                return ErrorHelper.InvalidInputFieldName(dt, "state");
            }

            if (DataRowHelper.GetSafeValue<bool>(dt.Rows[0], "state"))
            {
                // A start is refused based on IsInitServer, not IsRunning.
                if (Server.IsInitServer)
                {
                    return TzCommandError.ServerIsAlreadyRunning;
                }

                // Start and stop are queued rather than run inline, so the command returns NoError
                // before they happen. Each queued action runs only when the error code it receives
                // is 0.
                QueueMethod(async (e, x) => { if (e == 0) await Server.StartAsync(CancellationToken.None); }, null);
            }
            else
            {
                QueueMethod(async (e, x) => { if (e == 0) await Server.StopAsync(); }, null);
            }

            return err;
        }
    }
}
